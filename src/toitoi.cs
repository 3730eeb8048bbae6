/*
 * Keeps a rigidbody on this object only while the tractor is closer than tavol. On the first hit
 * from a tractor, car part or ufotraki body, it spawns mit slightly above itself and swaps in
 * textureroncs.
 */
using UnityEngine;

public class toitoi : MonoBehaviour {
	
public Transform mit;
private Transform traktor;//KERESÜNK EGY TRAKTÓROS CIMKÉT
private Transform myTransform;//MI ENNEK AZ OBJEKTUMNAK
public int tavol = 20;
/// <summary>
/// The mass and the linear and angular drag are fixed here and copied into each rigidbody that
/// Update adds.
/// </summary>
private float mass = 1000;
private float drag = 0.1f;
private float angular = 0.1f;
public bool fizika;
public bool megvanatraki = false;
public bool kifolyt;
public Texture textureroncs;
public GameObject utkozeshang;


	public void Awake () {
		myTransform = transform;//ÖNMAGÁRA
		if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
		}
		
	}

	public void Update () {
		if(traktor == null)//HA MEG SEMMI NEM TÖRTÉNT
        {
		  if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		  }
        }
		else
		{
			float dist = (traktor.position - myTransform.position).magnitude;//A DOLOG KÖZTüNK
        if ((dist > tavol) && fizika)
		{
				Destroy(rigidbody);
				fizika = false;		
		}
        // At exactly tavol neither branch runs, so the current state is kept.
        if ((dist < tavol) && (!fizika))
        {   
				gameObject.AddComponent(typeof(Rigidbody));
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).mass = mass;						
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).drag = drag;						
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).angularDrag = angular;						
				fizika = true;		
		}				
		}
	}

	void OnCollisionEnter(Collision collision) {
	 if ((collision.gameObject.CompareTag ("traktor")) || (collision.gameObject.CompareTag ("carparts")) || (collision.gameObject.CompareTag ("ufotraki"))) {
		if (kifolyt == false) {
			// The upward offset of 0.1 puts the spawned copy just above this object's pivot.
			Instantiate(mit, transform.position + new Vector3(0,0.1f,0), transform.rotation);
			// kifolyt makes the spawn and texture swap happen once, while the sound plays on every
			// qualifying hit.
			kifolyt = true;
	  		renderer.material.mainTexture = textureroncs;
		}
		if (utkozeshang) utkozeshang.audio.Play();
	 }
	}
}
