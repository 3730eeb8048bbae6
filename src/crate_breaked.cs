/*
 * Removes this object once the "traktor"-tagged object is farther than tavol away; nothing is
 * removed while no tractor has been found.
 */
using UnityEngine;
using System;

[Serializable]
public class crate_breaked : MonoBehaviour
{

	public int tavol = 30;

	private Transform traktor;

	private Transform myTransform;

	public bool megvanatraki;

	public void Awake()
	{
		myTransform = transform;
		// Without a tractor yet, LateUpdate keeps looking for it.
		if (GameObject.FindWithTag("traktor")) {
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
	}

		public void LateUpdate()
{
		if (traktor == null) {
								if (GameObject.FindWithTag ("traktor")) {
										traktor = GameObject.FindWithTag ("traktor").transform;
										megvanatraki = true;
								}
		} else {
												float distance = (traktor.position - myTransform.position).magnitude;
												// Checked every frame, so with tavol 30 the object
												// goes on the first frame the tractor is past 30
												// units.
												if (distance > tavol)
														DestroyObject (gameObject);
						}
}

public void Main()
{
}
}
