/*
 * Makes the object follow the tractor, smoothing each axis with SmoothDamp over smoothTime, and
 * spawns villam every 20 seconds. toposition is the "ufowaypoints5to" object. Once within 50 of
 * it, the follow target becomes that waypoint and the object is placed 7 above it at scale
 * (2,1,2).
 */
using UnityEngine;
using System;

[Serializable]
public class felho : MonoBehaviour
{

	public Transform traktor;

	public Transform myTransform;

	public Transform villam;

	public bool megvanatraki;

	public float timer;

	public float smoothTime = 0.3f;

	public Transform toposition;

	/// <summary>
	/// Holds the SmoothDamp speed between frames, one component per axis.
	/// </summary>
	private Vector3 velocity;

	public void Awake()
	{
		myTransform = transform;
		if (GameObject.FindWithTag("traktor"))
		{
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
		toposition = GameObject.Find("ufowaypoints5to").transform;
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
			// Measured before the move, from this frame's starting position.
			float distancepont = (toposition.position - transform.position).magnitude;
			timer += Time.deltaTime;
			float x = Mathf.SmoothDamp(myTransform.position.x, traktor.position.x, ref velocity.x, smoothTime);
			Vector3 pos = myTransform.position;
			pos.x = x;
			myTransform.position = pos;
			float y = Mathf.SmoothDamp(myTransform.position.y, traktor.position.y, ref velocity.y, smoothTime);
			pos = myTransform.position;
			pos.y = y;
			myTransform.position = pos;
			float z = Mathf.SmoothDamp(myTransform.position.z, traktor.position.z, ref velocity.z, smoothTime);
			pos = myTransform.position;
			pos.z = z;
			myTransform.position = pos;
			if (timer > 20f)
			{
				// The spawn is offset by a random amount from -6 to 6 on x and z.
				Instantiate(villam, myTransform.position + new Vector3(UnityEngine.Random.Range(-6f, 6f), 0f, UnityEngine.Random.Range(-6f, 6f)), myTransform.rotation);
				timer = 0f;
			}
		
			// After the snap the distance is 7, so this runs every frame and overrides the
			// SmoothDamp result.
			if (distancepont < 50)
			{
				traktor = GameObject.Find("ufowaypoints5to").transform;
				transform.position = GameObject.Find("ufowaypoints5to").transform.position + new Vector3(0, 7, 0);
				transform.localScale = new Vector3(2,1,2);
			}
			
		}
		
	}

	public void Main()
	{
	}
}
