/*
 * Drives a creature that waits until the traktor-tagged object comes within kozel, then steers for
 * the rest of its life toward hova plus the veletlen offset, both of which greys_waypoint triggers
 * overwrite. The child grey is shown inside nagyontavol and hidden beyond it only while not
 * chasing.
 */
using UnityEngine;


public class greys : MonoBehaviour {

    private Transform traktor;
	
	public int moveSpeed = 11, rotationSpeed = 2;
	
	public int kozel = 15, tavol = 25, nagyontavol = 45;
	
	bool chasing;
	Transform myTransform;

	public GameObject grey;
	float timer;


public Transform hova;
public Vector3 veletlen;

public bool fullstop = false;


public bool megvanatraki;
public bool egybolahajora;

	 void Awake () {

   grey.animation.Play ();
    myTransform = transform; // chache your transform
	
	                 if (GameObject.FindWithTag("traktor")) {
                    traktor = GameObject.FindWithTag("traktor").transform;
                    megvanatraki = true;
                  }

	
	}
	
	void Update () {

   if (egybolahajora)  
   hova = GameObject.Find("ajto").transform; 


    // The traktor may not exist yet, so the search repeats every frame and all behaviour waits
    // until it is found.
    if (traktor == null) {


        if (GameObject.FindWithTag("traktor")) {
                    traktor = GameObject.FindWithTag("traktor").transform;
                    megvanatraki = true;
        }
          }
	
	else {
        timer += Time.deltaTime;

	     float magnitude = (traktor.position - myTransform.position).magnitude;

        if (magnitude < nagyontavol) 
          grey.SetActive (true);
          

		if (traktor && chasing) {
		 
		  	 // rotate to look at target
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				          Quaternion.LookRotation(hova.position - myTransform.position + veletlen), 
				          rotationSpeed * Time.deltaTime);
           
			 
			// move forwards
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
		}
		
		// chasing is set here and never cleared, so once started the creature keeps heading for
		// hova.
		if (magnitude < kozel && !chasing) {
			chasing = true;
			grey.animation.Play("fut") ; // ("run");
			
		
		}

		if (magnitude > nagyontavol && grey != null && !chasing) 
          grey.SetActive (false);



      // Retagging as carparts, removing physics and destroying this component leaves a static prop
      // that gets no further updates.
      if (fullstop) {
      gameObject.tag = "carparts";
      Destroy (rigidbody);
      Destroy (collider);

      grey.animation.Play("all");
      Destroy (this);
      }
		
		
		
		
	
      }

	}






}
