/*
 * Plays a random hangok clip when a body tagged traktor, carparts or ufotraki hits this object.
 */
using UnityEngine;

public class sfx_hitfence : MonoBehaviour {
	
	public AudioClip[] hangok;
	public bool tobbszor = true;
	
	void OnCollisionEnter(Collision collision)
	{
		if ((collision.gameObject.CompareTag ("traktor")) || (collision.gameObject.CompareTag ("carparts")) || (collision.gameObject.CompareTag ("ufotraki"))) {
			if (hangok.Length > 0) {
				if (!audio.isPlaying) {
					audio.clip = hangok[Random.Range(0, hangok.Length)];
					audio.Play();
				}
				// With tobbszor false the component removes itself after one such hit.
				if (tobbszor == false) Destroy(this);
			}
		}
	}
}
