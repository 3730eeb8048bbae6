/*
 * Animates and moves an animal relative to the "traktor"-tagged object. It starts walking when the
 * tractor comes within kozel and stops only beyond tavol. While walking it faces the tractor but
 * moves away from it. When idle, or while szalitmany is set, it plays a random idle animation
 * every veletlen seconds. The child object b is shown within nagyontavol and hidden beyond it.
 * Sound is used only when nema is false.
 */
using UnityEngine;
using System;

[Serializable]
public class birka : MonoBehaviour
{
	private Transform traktor;

	public int moveSpeed = 6;

	public int rotationSpeed = 4;

	/// <summary>
	/// The gap between kozel (10) and tavol (20) keeps the walk state from toggling: between them,
	/// chasing keeps its last value.
	/// </summary>
	public int kozel = 10;

	public int tavol = 20;

	public int nagyontavol = 75;

	/// <summary>
	/// While set, it blocks movement and allows idle actions; contact with terrain clears it.
	/// </summary>
	public bool szalitmany;

	private bool chasing;

	private Transform myTransform;

	public GameObject b;

	private float timer;

	private float veletlen = 10f;

	private float mitcsinal;

	public bool nema = true;

	public bool megvanatraki;

	public void Awake()
	{
		b.animation.Play("all");
		b.animation.Stop();
		// The integer overload returns 5 to 9, so idle actions come every 5 to 9 seconds.
		veletlen = UnityEngine.Random.Range(5, 10);
		myTransform = transform;
		// With nema set, the AudioSource is removed, and every later audio call is guarded by
		// !nema.
		if (nema)
			Destroy(b.audio);
		if (GameObject.FindWithTag("traktor"))
		{
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
	}


	public void LateUpdate()
	{
		// The timer runs even before the tractor is found, so the first idle action can fire as
		// soon as one is.
		timer += Time.deltaTime;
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
			float distance;
			if (traktor)
			{
				distance = (traktor.position - myTransform.position).magnitude;
				if (distance < nagyontavol)
					b.SetActive(true);
				if (distance < kozel && !chasing)
				{
					chasing = true;
					b.animation.Play("setal");
					if (!nema)
					{
						b.audio.loop = true;
						b.audio.Play();
					}
				}
				if (distance > tavol && chasing)
				{
					chasing = false;
					b.animation.Play("all");
					b.animation.Stop();
					if (!nema)
						b.audio.loop = false;
				}
				if (chasing && !szalitmany)
				{
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(traktor.position - myTransform.position), rotationSpeed * Time.deltaTime);
					// Subtracting forward while facing the tractor moves the animal away from it.
					myTransform.position -= myTransform.forward * moveSpeed * Time.deltaTime;
				}
				if (!chasing || szalitmany)
				{
					if (timer > veletlen)
					{
						timer = 0f;
						// A float roll above 5 plays "eszik"; otherwise "fejetraz" is played.
						mitcsinal = UnityEngine.Random.Range(0f, 10f);
						if (!nema && b.active)
							b.audio.Play();
						if (mitcsinal > 5f)
							b.animation.Play("eszik");
						else
							b.animation.Play("fejetraz");
					}
				}
				if (distance > nagyontavol && b != null)
					b.SetActive(false);
			}
			// Zeroing the z angle every frame keeps the animal from rolling.
			Vector3 euler = transform.eulerAngles;
			euler.z = 0;
			transform.eulerAngles = euler;
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("traktor") || collision.gameObject.CompareTag("carparts") || collision.gameObject.CompareTag("ufotraki"))
		{
			if (!nema && b.active)
				b.audio.Play();
		}
		if (collision.gameObject.CompareTag("terrain") && szalitmany)
		{
			szalitmany = false;
		}
	}

	public void Main()
	{
	}
}
