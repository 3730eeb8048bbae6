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

	public void Main()
	{
	}
}
