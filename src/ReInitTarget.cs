using UnityEngine;

/// <summary>
/// Every frame, points any UIButtonMessage on this object with no target at the "Player" object, so
/// buttons still reach GameMain after it is recreated.
/// </summary>
public class ReInitTarget : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		UIButtonMessage[] buttonMessages = gameObject.GetComponents<UIButtonMessage>();
		
		foreach (UIButtonMessage buttonMessage in buttonMessages) {
			if( buttonMessage.target==null ){
				buttonMessage.target = GameObject.Find("Player");
			}
		}
	
	}
}
