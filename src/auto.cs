/*
 * Drives a vehicle forward once a "traktor"-tagged object exists, steering toward hova and
 * swapping the meshes of five child objects by distance to that tractor. Awake caches the body
 * texture and starts with empty meshes and cipel hidden. Update looks for the tractor each frame
 * until one is found, and only then does the vehicle move. The LOD0/LOD1/LOD2 flags record which
 * mesh set is applied, so each set is assigned once when the distance crosses kozeli or tavoli. A
 * collision with the tractor slows the vehicle, swaps its texture and plays a sound.
 */
using UnityEngine;
using System;

[Serializable]
public class auto : MonoBehaviour
{

	/// <summary>
	/// Reference point for wheel spin and mesh bands; stays null until an object tagged "traktor"
	/// is found.
	/// </summary>
	public Transform targetedplayer;

	public Vector3 veletlen;

	public Transform thisTransform;

	public Transform hova;

	public Transform ittvoltam;

	public float speed = 10;

	public float maxSpeed = 10;

	/// <summary>
	/// Added once per frame, not scaled by deltaTime: from 0.1 at 0.02 per frame, maxSpeed 10 is
	/// reached after (10 - 0.1) / 0.02 = 495 frames.
	/// </summary>
	public float gyorsulas = 0.02f;

	public float kezdosebesseg = 0.1f;

	public float sebessegvissza = 0.7f;

	public float kerekforgsebnulla;

	public Texture textureoriginal;

	public Texture textureroncs;

	public int rotationSpeed = 1;

	public Transform hatsokerek;

	public Transform elsosokerek;

	public GameObject cipel;

	/// <summary>
	/// Band limits: below 45 the near meshes are used, between 45 and 75 the far meshes, and above
	/// 75 the empty mesh.
	/// </summary>
	public float kozeli = 45f;

	public float tavoli = 75f;

	public GameObject alaptest;

	public GameObject alapbalhatsokerek;

	public GameObject alapjobbhatsokerek;

	public GameObject alapjobbelsokerek;

	public GameObject alapbalelsokerek;

	public Mesh lodkozeltest;

	public Mesh lodkozelbalhatsokerek;

	public Mesh lodkozeljobbhatsokerek;

	public Mesh lodkozeljobbelsokerek;

	public Mesh lodkozelbalelsokerek;

	public Mesh lodtavoltest;

	public Mesh lodtavolbalhatsokerek;

	public Mesh lodtavoljobbhatsokerek;

	public Mesh lodtavoljobbelsokerek;

	public Mesh lodtavolbalelsokerek;

	public Mesh ures;

	/// <summary>
	/// Starts true to match the empty meshes Awake assigns, so the empty-mesh branch does not run
	/// again until another band has been entered.
	/// </summary>
	public bool LOD0 = true;

	public bool LOD1;

	public bool LOD2;

	public GameObject utkozeshang;

	public bool megvanatraki;

	public void Awake()
	{



		thisTransform = transform;

		// Reads the texture from alaptest's renderer before any mesh is replaced.
		textureoriginal = ((Renderer)alaptest.GetComponent(typeof(Renderer))).material.mainTexture;
		((MeshFilter)alaptest.GetComponent(typeof(MeshFilter))).mesh = lodtavoltest;
		((MeshFilter)alapbalhatsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavolbalhatsokerek;
		((MeshFilter)alapjobbhatsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavoljobbhatsokerek;
		((MeshFilter)alapbalelsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavolbalelsokerek;
		((MeshFilter)alapjobbelsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavoljobbelsokerek;

		// The starting speed always comes from kezdosebesseg, whatever speed is set to in the
		// inspector.
		speed = kezdosebesseg;
		((MeshFilter)alaptest.GetComponent(typeof(MeshFilter))).mesh = ures;
		((MeshFilter)alapbalhatsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
		((MeshFilter)alapjobbhatsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
		((MeshFilter)alapjobbelsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
		((MeshFilter)alapbalelsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
		// cipel is shown only when the middle band is entered.
		cipel.SetActive(false);
		// If no tractor exists yet, Update repeats this lookup every frame.
		if (GameObject.FindWithTag("traktor"))
		{
			targetedplayer = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
	}

	public void Update()
	{
		if (targetedplayer == null)
		{
			if (GameObject.FindWithTag("traktor"))
			{
				targetedplayer = GameObject.FindWithTag("traktor").transform;
				megvanatraki = true;
			}
		}
		else
		{
			// Measured once per frame before moving; the same value drives wheel spin and the band
			// checks.
			float dist = (targetedplayer.position - thisTransform.position).magnitude;
			if (dist < kozeli)
			{
				// Wheels turn speed * deltaTime * 50 degrees per frame: at speed 10 and 1/60 s
				// that is about 8.3 degrees, and only in the near band.
				hatsokerek.transform.Rotate(speed * Time.deltaTime * 50, 0f, 0f);
				elsosokerek.transform.Rotate(speed * Time.deltaTime * 50, 0f, 0f);
			}
			// Speed grows first and is then clamped, so it never exceeds maxSpeed after this step.
			speed += gyorsulas;
			if (speed > maxSpeed)
			{
				speed = maxSpeed;
			}

			// The vehicle moves along its current heading, and the turn below takes effect on the
			// next frame's move.
			thisTransform.position += thisTransform.forward * speed * Time.deltaTime;
			// Slerp with t = rotationSpeed * deltaTime turns a fraction of the remaining angle
			// each frame; at rotationSpeed 1 and 60 fps that is about 1/60.
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(hova.position - thisTransform.position + veletlen), rotationSpeed * Time.deltaTime);

			if (dist > tavoli && !LOD0)
			{
				((MeshFilter)alaptest.GetComponent(typeof(MeshFilter))).mesh = ures;
				((MeshFilter)alapbalhatsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
				((MeshFilter)alapjobbhatsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
				((MeshFilter)alapjobbelsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
				((MeshFilter)alapbalelsokerek.GetComponent(typeof(MeshFilter))).mesh = ures;
				cipel.SetActive(false);
				LOD0 = true;
				LOD1 = false;
				LOD2 = false;
			}
			// At exactly kozeli or exactly tavoli no branch matches, so the current mesh set
			// stays.
			if (dist > kozeli && dist < tavoli && !LOD1)
			{
				((MeshFilter)alaptest.GetComponent(typeof(MeshFilter))).mesh = lodtavoltest;
				((MeshFilter)alapbalhatsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavolbalhatsokerek;
				((MeshFilter)alapjobbhatsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavoljobbhatsokerek;
				((MeshFilter)alapjobbelsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavoljobbelsokerek;
				((MeshFilter)alapbalelsokerek.GetComponent(typeof(MeshFilter))).mesh = lodtavolbalelsokerek;
				cipel.SetActive(true);
				LOD0 = false;
				LOD1 = true;
				LOD2 = false;
			}
			// This branch leaves cipel as it was, so jumping straight from the far band to the
			// near band keeps it hidden.
			if (dist < kozeli && !LOD2)
			{
				((MeshFilter)alaptest.GetComponent(typeof(MeshFilter))).mesh = lodkozeltest;
				((MeshFilter)alapbalhatsokerek.GetComponent(typeof(MeshFilter))).mesh = lodkozelbalhatsokerek;
				((MeshFilter)alapjobbhatsokerek.GetComponent(typeof(MeshFilter))).mesh = lodkozeljobbhatsokerek;
				((MeshFilter)alapjobbelsokerek.GetComponent(typeof(MeshFilter))).mesh = lodkozeljobbelsokerek;
				((MeshFilter)alapbalelsokerek.GetComponent(typeof(MeshFilter))).mesh = lodkozelbalelsokerek;
				LOD0 = false;
				LOD1 = false;
				LOD2 = true;
			}
		}
	}

	public void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("traktor"))
		{
			// Each hit scales speed by 0.975: 10 becomes 9.75, which gyorsulas restores in about
			// 13 frames.
			speed *= 0.975f;
			((Renderer)gameObject.GetComponent(typeof(Renderer))).material.mainTexture = textureroncs;
			// utkozeshang needs an AudioSource.
			utkozeshang.audio.Play();
		}
	}

	public void OnTriggerEnter(Collider other)
	{
	}

	public void Main()
	{
	}
}
