using UnityEngine;

public class CgOffset : MonoBehaviour
{
	public Vector3 cgPos = new Vector3 (0, -0.5f, 0);

	void Start ()
	{
		// Moves the rigidbody's center of mass, by default half a unit down, for stability; needs
		// a Rigidbody on this object.
		rigidbody.centerOfMass = cgPos;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
