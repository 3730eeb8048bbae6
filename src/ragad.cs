/*
 * On Awake, parents this object to the traktor-tagged object, at its origin and rotation.
 */
using UnityEngine;


public class ragad : MonoBehaviour {


	void Awake () {
		transform.parent = GameObject.FindWithTag("traktor").transform;
		transform.localPosition = new Vector3 (0,0,0);
		transform.localRotation = Quaternion.identity;
	}
	


}
