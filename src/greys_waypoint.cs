/*
 * When an object tagged grey1, grey2 or grey3 enters, its greys component gets this waypoint's
 * hova as its next target, plus a fresh random offset.
 */
using UnityEngine;


public class greys_waypoint : MonoBehaviour {

public Vector3 veletlen;
public Transform thisTransform;
public Transform hova;

	void Awake () {
	    // cache the Transform
	    thisTransform = (Transform) GetComponent(typeof(Transform));
	}
	

void OnTriggerEnter(Collider other) {


       // Integer Random.Range excludes the maximum, so each component is -2 to 1.
       veletlen = new Vector3( Random.Range(-2, 2), 0 ,  Random.Range(-2, 2)  ) ;              
  
   if ( other.gameObject.CompareTag("grey1") ||  other.gameObject.CompareTag("grey2") ||  other.gameObject.CompareTag("grey3")   ) {  
   (( greys)other.gameObject.GetComponent (typeof(greys))).hova  = hova;
   (( greys)other.gameObject.GetComponent (typeof(greys))).veletlen  = veletlen;
    }
}


}
