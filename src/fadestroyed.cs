/*
 * On the first hit from a "traktor" object, adds a Rigidbody of mass suly and a torol_tavolit
 * component, then removes this script so the change happens only once.
 */
using UnityEngine;
using System;

[Serializable]
public class fadestroyed : MonoBehaviour
{

	public float suly = 1000f;
	public void OnCollisionEnter(Collision collision)
	{
				if (collision.gameObject.CompareTag("traktor")) {
						transform.gameObject.AddComponent (typeof(Rigidbody));
						((Rigidbody)transform.gameObject.GetComponent (typeof(Rigidbody))).mass = suly;		
						transform.gameObject.AddComponent (typeof(torol_tavolit));	
						Destroy (this);	
				}
	}

	public void Main()
	{
	}
}
