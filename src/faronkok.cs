/*
 * Handles a pile that may roll down as the tractor approaches. Within tavol it gets a Rigidbody
 * built from mass, drag and angular, and beyond tavol the body is removed. On each approach it
 * rolls once whether to hide helyere and spawn mit at hova. legurult marks the roll as done, and
 * leaving beyond tavol resets it and shows helyere again. A vehicle hit does the same swap unless
 * utkozott says it has already happened.
 */
using UnityEngine;
using System;

[Serializable]
public class faronkok : MonoBehaviour
{

	public bool legurult;

	public Transform myTransform;

	public Transform traktor;

	public Transform mit;

	public GameObject helyere;

	public Transform hova;

	/// <summary>
	/// Overwritten with a fresh roll on each approach.
	/// </summary>
	public float veletlen = 10f;

	public float tavol = 50f;

	public float distance = 50f;

	public float mass = 1000f;

	public float drag = 0.1f;

	public float angular = 0.1f;

	public bool fizika;

	public bool megvanatraki;

	public bool utkozott;

	public void Awake()
	{
		myTransform = transform;
		if (!fizika)
			Destroy(rigidbody);
		if (GameObject.FindWithTag("traktor"))
		{
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
	}

	public void LateUpdate()
	{
		if (traktor == null)
		{
			if (GameObject.FindWithTag("traktor"))
			{
				traktor = GameObject.FindWithTag("traktor").transform;
				megvanatraki = true;
			}
		}
		else
		{
			distance = (traktor.position - myTransform.position).magnitude;
			if (distance > tavol && fizika)
			{
				Destroy(rigidbody);
				fizika = false;
				utkozott = false;
			}
			// A body Awake's Destroy has not removed yet is waited out first.
			if (distance < tavol && !fizika && !rigidbody)
			{
				transform.gameObject.AddComponent(typeof(Rigidbody));
				((Rigidbody)transform.gameObject.GetComponent(typeof(Rigidbody))).mass = mass;
				((Rigidbody)transform.gameObject.GetComponent(typeof(Rigidbody))).drag = drag;
				((Rigidbody)transform.gameObject.GetComponent(typeof(Rigidbody))).angularDrag = angular;
				fizika = true;

			}
			// Leaving beyond tavol restores helyere and allows a new roll on the next approach.
			if (distance > tavol && legurult)
			{
				helyere.SetActive(true);
				legurult = false;
				utkozott = false;
			}
			if (distance < tavol && !legurult)
			{
				// A float roll from 0 to 10 above 8 gives about a 20% chance per approach.
				veletlen = UnityEngine.Random.Range(0f, 10f);
				if (veletlen > 8f)
				{
					helyere.SetActive(false);
					legurult = true;
					utkozott = true;
					Instantiate(mit, hova.position, hova.rotation);
				}
				else
					legurult = true;
			}
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("traktor") || collision.gameObject.CompareTag("carparts") || collision.gameObject.CompareTag("ufotraki"))
		{
			// utkozott stops repeated hits, or a hit after a successful roll, from spawning mit
			// again.
			if (!utkozott)
			{
				helyere.SetActive(false);
				Instantiate(mit, hova.position, hova.rotation);
				utkozott = true;
				legurult = true;
			}
		}
	}

	public void Main()
	{
	}
}
