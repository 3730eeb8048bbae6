/*
 * At start, and also in edit mode, scales this transform on x and y from the screen height. The
 * width-based factor is computed but then overwritten by the height-based one.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GuiHelper : MonoBehaviour
{
	public GuiHelper()
	{
	}

	private void Start()
	{
		Transform transform = base.transform;
		float width = Screen.width;
		float height = Screen.height;
		float aspectX = 1.06666672f;
		float aspectY = 1.42222226f;
		float scaleX = width / 1920f;
		float scaleY = height / 1080f;
		scaleX /= aspectX;
		scaleY /= aspectY;
		// At 1080 pixels high, scaleY is 1/1.42222226, about 0.703, and both axes get that value.
		scaleX = scaleY;
		transform.localScale = new Vector3(scaleX, scaleY, transform.localScale.z);
	}

	private void Update()
	{
	}
}
