/*
 * Holds references to a tutorial dialog's buttons, title and message.
 */
using UnityEngine;

public class TutorialHelper : MonoBehaviour {
	public GameObject ButtonFirst=null;
	public GameObject ButtonOk=null;
	public GameObject ButtonCancel=null;

	public UILabel Title;
	public UILabel Message;
}
