/*
 * Keeps a rigidbody only while the tractor is within tavol and breaks into torott on impact. With
 * foldonvan false, the first terrain contact spawns torott and removes the object. With foldonvan
 * true, a tractor, car part or ufotraki hit does that instead.
 */
using UnityEngine;

public class tok : MonoBehaviour {
	
public Transform torott;
public bool foldonvan;
private Transform traktor;//KERESÜNK EGY TRAKTÓROS CIMKÉT
private Transform myTransform;//MI ENNEK AZ OBJEKTUMNAK
public int tavol = 30;
public float mass = 15;
public float drag = 0.1f;
public float angular = 0.1f;
public bool fizika;
public bool megvanatraki = false;

	public void Awake () {
		myTransform = transform;//ÖNMAGÁRA
        // Without fizika, the prefab's rigidbody is removed at once, and Update adds one back when
        // the tractor comes near.
        if (!fizika) Destroy(rigidbody);
        if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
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
        // Checking !rigidbody skips the add while a body from an earlier Destroy is still pending,
        // so the settings land on the new body.
        if ((dist < tavol) && (!fizika) && !rigidbody)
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
		// While foldonvan is false, hits from these tags leave the object intact.
		if (foldonvan == true) {	
		Instantiate(torott, transform.position, transform.rotation);
		DestroyObject(gameObject);
		}
	}
	// A terrain hit breaks the object only if it has not landed yet.
	if (collision.gameObject.CompareTag ("terrain")) {
		if(foldonvan == false) {
			Instantiate(torott, transform.position, transform.rotation);
			DestroyObject(gameObject);
			}
		if(foldonvan == false) foldonvan = true;
	}
	}
}
