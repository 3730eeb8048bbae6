/*
 * On a hit from a "traktor", "carparts" or "ufotraki" object, spawns dobozdarabok at the crate's
 * pose and destroys the crate.
 */
using UnityEngine;
using System;

[Serializable]
public class crate : MonoBehaviour
{

	public Transform dobozdarabok;

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("traktor") || collision.gameObject.CompareTag("carparts") || collision.gameObject.CompareTag("ufotraki"))
		{
			Instantiate(dobozdarabok, transform.position, transform.rotation);
			DestroyObject(gameObject);
		}
	}

	public void Main()
	{
	}
}
