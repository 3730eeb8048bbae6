// Stand-in for the NGUI widgets the game touches: plain holders of what the code sets (no drawing), and
// UIButtonMessage / UICheckbox answering the OnClick / OnPress(bool) messages a tap delivers, as NGUI does.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;

	// Kept within 0..1, as NGUI does.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float rawValue = 1f;

	// Kept within 0..1, as NGUI does.
	public float sliderValue
	{
		get { return rawValue; }
		set { rawValue = Mathf.Clamp01(value); }
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked = true;

	// A tap toggles the box, as NGUI does.
	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public bool isEnabled = true;
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	// Sends functionName to the target with this button's GameObject; with no target, to this object.
	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
