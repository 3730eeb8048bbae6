using UnityEngine;
using System;

[Serializable]
public class fa : MonoBehaviour
{

	public Transform mit;

	public Transform hova;

	public Vector3 eltolas = new Vector3(0f, 0f, 0f);

	public bool meretcorrekcio = true;

	public bool Respawn;

	public float respawnTime = 10f;

	private bool respawnTimerStarted;

	public bool addcoin;

	public int coinNum = 20;

	private float timer;

	/// <summary>
	/// hova defaults to this object, so anything spawned lands at its own pose.
	/// </summary>
	public void Awake()
	{
		hova = transform;
	}

	public void Update()
	{
		// A hidden tree counts timer up to respawnTime, then it is shown again.
		if (respawnTimerStarted)
		{
			timer += Time.deltaTime;
			if (timer > respawnTime)
			{
				respawnTimerStarted = false;
				renderer.enabled = true;
				collider.enabled = true;
			}
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		// A vehicle's hit spawns mit at hova shifted by eltolas; the tree goes, or hides until it
		// respawns.
		if (!respawnTimerStarted && (collision.gameObject.CompareTag("traktor") || collision.gameObject.CompareTag("carparts") || collision.gameObject.CompareTag("ufotraki")))
		{
			Transform trn = (Transform)Instantiate(mit, hova.position + eltolas, hova.rotation);
			if (meretcorrekcio)
				trn.localScale = hova.localScale;
			if (addcoin && collision.transform.root.GetComponent<CarControll>())
				collision.transform.root.GetComponent<CarControll>().AddCoin(coinNum);
			if (Respawn)
			{
				timer = 0f;
				respawnTimerStarted = true;
				renderer.enabled = false;
				collider.enabled = false;
			}
			else
				DestroyObject(gameObject);
		}
	}

	public void Main()
	{
	}
}
