/*
 * Spawns a copy of mit when the tractor or a car part hits this object, at most once per ten
 * seconds.
 */
using UnityEngine;

public class simpleinstantiate : MonoBehaviour {
public Transform mit;
public Transform hova;
public float timer;

void Update ()
{
	timer += Time.deltaTime;
}

void OnCollisionEnter(Collision collision) {
	if (timer <= 10) return;
	if ((collision.gameObject.CompareTag ("traktor")) || (collision.gameObject.CompareTag ("carparts"))) {
		if (hova)  Instantiate(mit, hova.position, hova.rotation);
		// Without hova, the copy appears at the tractor's position and rotation.
		if (!(hova))  Instantiate(mit, GameObject.FindWithTag("traktor").transform.position, GameObject.FindWithTag("traktor").transform.rotation);
		timer = 0;
	}
}

}
