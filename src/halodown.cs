/*
 * Fades the LensFlare on lightGameObject by one brightness unit per second until it reaches 0.01
 * or less.
 */
using UnityEngine;


public class halodown : MonoBehaviour {
public GameObject lightGameObject;

   	void Awake () {
	}
	



		void LateUpdate() {
	if (((LensFlare)lightGameObject.GetComponent (typeof(LensFlare) )  ).brightness > 0.01f)
		( (LensFlare)lightGameObject.GetComponent (typeof(LensFlare))   ).brightness -= Time.deltaTime;
	
	

        

        
	}
	




}
