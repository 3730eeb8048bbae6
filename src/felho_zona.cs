/*
 * Spawns felho at the position of a "carparts" collider entering the trigger, at most once per
 * 100-second wait.
 */
using UnityEngine;
using System;

[Serializable]
public class felho_zona : MonoBehaviour
{

	public Transform felho;

	public float timer;

	public bool megjelenhet;

	public void LateUpdate()
	{
		timer += Time.deltaTime;
		// The timer keeps counting while waiting and is reset only when a spawn happens.
		if (timer > 100f)
		{
			megjelenhet = true;
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "carparts" && megjelenhet)
		{
			Transform trn = (Transform)Instantiate(this.felho, other.gameObject.transform.position, transform.rotation);
			megjelenhet = false;
			timer = 0f;

		}
	}

	public void Main()
	{
	}
}
