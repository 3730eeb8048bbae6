/*
 * Keeps a Rigidbody on this object only while the traktor-tagged object is within tavol. One is
 * added with the configured mass and drags as the traktor approaches and removed as it leaves. A
 * hit from traktor, carparts or ufotraki replaces the object with helyettes.
 */
using UnityEngine;


public class madarijeszto_hit : MonoBehaviour {

private Transform traktor;
    private Transform myTransform; 
	
public Transform helyettes;
	
public int tavol = 30;
public float mass = 1000;
public float drag = 0.1f;
public float angular = 0.1f;
public bool fizika;
 public bool megvanatraki;
 	void Awake () {
    myTransform = transform; // chache your transform
    	// Starts without a body unless fizika is set, so physics is added only on demand.
    	if (!fizika)
          Destroy (rigidbody);
   
     if (GameObject.FindWithTag("traktor")) {
                    traktor = GameObject.FindWithTag("traktor").transform;
                    megvanatraki = true;
                  }
  }
  
	void LateUpdate () { 

    // Until the traktor exists the search repeats every frame and nothing else runs.
    if (traktor == null) {
        if (GameObject.FindWithTag("traktor")) {
                    traktor = GameObject.FindWithTag("traktor").transform;
                    megvanatraki = true;
        }
          }
	
	else {

	     float magnitude = (traktor.position - myTransform.position).magnitude;
	 

        if (magnitude > tavol && fizika) {
        Destroy (rigidbody);
        fizika = false;
     
        }
        
         // The rigidbody check stops a body that is already present from being added again. At
         // exactly tavol, for example distance 30 with tavol 30, neither branch fires and nothing
         // changes.
         if (magnitude < tavol && !fizika && !rigidbody) {
                // add our component
        this.gameObject.AddComponent(typeof(Rigidbody));
                
        ((Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody))).mass = mass;
		((Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody))).drag = drag ;
		((Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody))).angularDrag = angular  ;
		
		rigidbody.freezeRotation = true;
		    rigidbody.freezeRotation = true;
           fizika = true;
        }
        
		
		}
	}
	
	



 void OnCollisionEnter(Collision collision) {



    if (
collision.gameObject.CompareTag ("traktor")
	||
collision.gameObject.CompareTag ("carparts")
	||
collision.gameObject.CompareTag ("ufotraki")
)	{
        // The replacement takes this object's position and rotation before this object is removed.
        Instantiate(helyettes, transform.position, transform.rotation);
        DestroyObject(gameObject);
    }

}

}
