using UnityEngine;

public class WindTurbine : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// 40 degrees per second around the local Z axis, independent of frame rate.
		transform.Rotate(new Vector3 (0,0,1), 40 * Time.deltaTime);
	}
}
