using UnityEngine;

/// <summary>
/// Only looks up the "Player" object. It sends nothing.
/// </summary>
public class UtColliderMessage : MonoBehaviour {
		
	private GameObject MessageReceiver;
	// Use this for initialization
	void Start () {
		MessageReceiver = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
}
