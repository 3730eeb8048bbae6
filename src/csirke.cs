/*
 * Moves an animal relative to the "traktor"-tagged object. It starts running when the tractor
 * comes within kozel, stops beyond tavol, and moves away from it while running. When not running,
 * or while szalitmany is set, it plays a random idle animation every veletlen seconds. A Rigidbody
 * exists only while the tractor is within tavol, tracked by fizika, and c is hidden beyond
 * nagyontavol. A hit from a vehicle tag replaces the animal with halott.
 */
using UnityEngine;
using System;

[Serializable]
public class csirke : MonoBehaviour
{

	public Transform traktor;

	public Transform ufotraktor;

	public int moveSpeed = 4;

	public int rotationSpeed = 4;

	/// <summary>
	/// Hysteresis: running starts below 10 and stops only above 20.
	/// </summary>
	public int kozel = 10;

	public int tavol = 20;

	public int nagyontavol = 65;

	public bool szalitmany;

	private bool chasing;

	private Transform myTransform;

	public Transform halott;

	public AudioClip kot;

	public AudioClip kotkotkot;

	public GameObject c;

	private float timer;

	private float veletlen = 10f;

	private float mitcsinal;

	/// <summary>
	/// Records whether a Rigidbody should be present; when it is false at start, Awake removes the
	/// prefab's body.
	/// </summary>
	public bool fizika;

	public bool nema = true;

	public bool megvanatraki;

	public void Awake()
	{
		c.animation.Play("all");
		c.animation.Stop();
		// The integer overload gives 5 to 9 seconds between idle actions.
		veletlen = UnityEngine.Random.Range(5, 10);
		myTransform = transform;
		if (!fizika)
			Destroy(rigidbody);
		if (GameObject.FindWithTag("traktor") != null) {
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
		if (GameObject.FindWithTag("ufotraki") != null)
			{ufotraktor = GameObject.FindWithTag("ufotraki").transform;
			megvanatraki = true;
		}
	}


	public void Update()
	{
		timer += Time.deltaTime;
		float distance = 0;
		if (traktor == null) {
								if (GameObject.FindWithTag ("traktor")) {
						traktor = GameObject.FindWithTag ("traktor").transform;
						megvanatraki = true;
								}
		} else {
				if (traktor) {
						distance = (traktor.position - myTransform.position).magnitude;
						if (distance < nagyontavol)
								c.SetActive (true);
						if (distance < kozel && !chasing) {
								chasing = true;
								// The looping kotkotkot clip plays only when sound is allowed and
								// c is active.
								c.animation.Play ("fut");
								if (!nema && c.active) {
										c.audio.clip = kotkotkot;
										c.audio.loop = true;
										c.audio.Play ();
								}
						}
						if (distance > tavol && chasing) {
								chasing = false;
								// The return to "all" and the kot clip happen only when nema is
								// false; otherwise "fut" keeps playing until the next idle action
								// replaces it.
								if (!nema) {
										c.animation.Play ("all");
										c.audio.clip = kot;
										c.audio.loop = false;
								}
						}
						if (chasing) {
								if (!szalitmany) {
										myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (traktor.position - myTransform.position), rotationSpeed * Time.deltaTime);
										// Moving against forward while facing the tractor takes
										// the animal away from it.
										myTransform.position -= myTransform.forward * moveSpeed * Time.deltaTime;
								}
						}
						if (!chasing || szalitmany) {
								if (timer > veletlen) {
										timer = 0f;
										if (!nema && c.active)
												c.audio.Play ();
										// The integer roll gives 0 to 9: rolls 6 to 9 (four in
										// ten) play "csipeget", and 0 to 5 play "szarny".
										mitcsinal = UnityEngine.Random.Range (0, 10);
										if (mitcsinal > 5)
												c.animation.Play ("csipeget");
										else
												c.animation.Play ("szarny");
								}
						} 
				}

						if (distance > nagyontavol && c != null)
								c.SetActive (false);

						// Beyond tavol the body is dropped, so physics runs only near the tractor.
						if (distance > tavol && fizika) {
								Destroy (rigidbody);
								fizika = false;
						}
				
						// A newly added Rigidbody gets mass 5 and near-zero drag, so hits send the
						// chicken flying.
						// A body Awake's Destroy has not removed yet is waited out first.
						if (distance < tavol && !fizika && !rigidbody) {
								transform.gameObject.AddComponent (typeof(Rigidbody));
							   ((Rigidbody)transform.gameObject.GetComponent (typeof(Rigidbody))).mass = 5f;
							   ((Rigidbody)transform.gameObject.GetComponent (typeof(Rigidbody))).drag = 0.01f;
							   ((Rigidbody)transform.gameObject.GetComponent (typeof(Rigidbody))).angularDrag = 0.01f;
								fizika = true;

						}
				// Clearing the z angle keeps the animal upright even after physics hits.
				Vector3 euler = transform.eulerAngles;
				euler.z = 0;
				transform.eulerAngles = euler;
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("traktor") || collision.gameObject.CompareTag("carparts") || collision.gameObject.CompareTag("ufotraki"))
		{
			// halott is placed 0.1 above the animal's position.
			Instantiate(halott, transform.position + new Vector3(0f, 0.1f, 0f), transform.rotation);
			DestroyObject(gameObject);
		}
		if (collision.gameObject.CompareTag("terrain") && szalitmany)
		{
			// Landing on terrain ends szalitmany, so chasing movement can resume.
			szalitmany = false;
		}
	}

	public void Main()
	{
	}
}
