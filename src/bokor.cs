/*
 * Spawns a copy of mit at this object's position plus eltolas each time a collider tagged
 * triggerTag enters the trigger.
 */
using UnityEngine;
using System;

[Serializable]
public class bokor : MonoBehaviour
{

	public string triggerTag = "carparts";

	public Transform mit;

	public Vector3 eltolas = new Vector3(0f, 1.5f, 0f);

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == triggerTag)
			Instantiate(mit, transform.position + eltolas, transform.rotation);
	}

	public void Main()
	{
	}
}
