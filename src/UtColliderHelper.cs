/*
 * When a collider named TrJoin enters this trigger, the Player object receives CameraMoveUp, and
 * when it leaves, CameraMoveDown, with this component as the argument.
 */
using UnityEngine;

public class UtColliderHelper : MonoBehaviour {
		
	public GameObject MessageReceiver;
	// Use this for initialization
	void Start () {
		MessageReceiver = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Retries the lookup every frame until a Player object exists.
		if(MessageReceiver == null){
			MessageReceiver = GameObject.Find("Player");
		}
	}
	
	public void OnTriggerEnter(Collider other){
		if(other.name != "TrJoin") return;
		// DontRequireReceiver lets the message go unhandled without an error.
		if(MessageReceiver!=null)MessageReceiver.SendMessage("CameraMoveUp", this, SendMessageOptions.DontRequireReceiver);
	}
	
		public void OnTriggerExit(Collider other){
		if(other.name != "TrJoin") return;
		if(MessageReceiver!=null)MessageReceiver.SendMessage("CameraMoveDown", this, SendMessageOptions.DontRequireReceiver);
	}	
}
