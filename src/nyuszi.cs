/*
 * Controls an animal that idles with random animations, flees once the traktor-tagged object comes
 * within kozel and calms down beyond tavol. Its child d is shown inside nagyontavol and hidden
 * beyond it. A Rigidbody exists only within tavol. The szalitmany flag holds it still until its
 * first terrain collision.
 */
using UnityEngine;


public class nyuszi : MonoBehaviour {

    private Transform traktor;
    private Transform ufotraktor;
	
	public int moveSpeed = 11, rotationSpeed = 2;
	
	public int kozel = 15, tavol = 35, nagyontavol = 45;
	
	public bool szalitmany;
	
	bool chasing;
	Transform myTransform;

	public GameObject d;
	float timer;
	
	float veletlen = 10;
	float mitcsinal;
	public bool fizika;
	
	public bool megvanatraki;
	 
	void Awake () {
	         d.animation.Play ("ul");
	     d.animation.Stop ();
    // Integer Random.Range gives an idle interval of 5 to 9 seconds.
    veletlen = Random.Range(5, 10);
      myTransform = transform; // chache your transform
	  
    	// Without fizika the body is removed until the distance check adds one.
    	if (!fizika)
          Destroy (rigidbody);
   
                  if (GameObject.FindWithTag("traktor")) {
                    traktor = GameObject.FindWithTag("traktor").transform;
                    megvanatraki = true;
                  }
          if (GameObject.FindWithTag("ufotraki")) {
                    ufotraktor = GameObject.FindWithTag("ufotraki").transform;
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
           timer += Time.deltaTime;
	
	     float magnitude = (traktor.position - myTransform.position).magnitude;
	 

        if (magnitude < nagyontavol) 
          d.SetActive (true);

	
		if (traktor && chasing  && !szalitmany) {
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				          Quaternion.LookRotation(traktor.position - myTransform.position ), 
				          rotationSpeed * Time.deltaTime);
			// Because the animal turns to face the traktor, moving against its forward axis takes
			// it directly away.
			myTransform.position -= myTransform.forward * moveSpeed * Time.deltaTime;
			
		}
				
		// kozel and tavol form a band: with the defaults, fleeing starts below 15 and stops above
		// 35, and between them the current state holds.
		if (magnitude > tavol && chasing) {
		       d.animation.Play ("felnez") ; // ("look");
			chasing = false;
		}
		
		if (magnitude < kozel && !chasing) {
			chasing = true;
			d.animation.Play ("fut") ; // ("run");
			
		
		}
		
		// Plays the look animation while outside kozel, not fleeing and no idle animation plays.
		if (magnitude > kozel && !chasing && !d.animation.isPlaying) {
			chasing = false;
			d.animation.Play ("felnez") ; // ("look");		
		}



        
        // timer also runs while fleeing, so the first idle pick after calming can come at once.
        // mitcsinal is 0 to 9, and 0 or 1 plays felnez, two chances in ten; otherwise fulek plays.
        if (!chasing || szalitmany) {
         if (timer > veletlen) {
            timer =0;
            mitcsinal = Random.Range(0,10);
            
             if (mitcsinal <= 1) {
         d.animation.Play ("felnez") ;
                }
            else {
         d.animation.Play ("fulek") ;
         		}
            
            }
        }
        
        
           // Unlike the show check, this hides d even while fleeing.
           if (magnitude > nagyontavol && d != null) 
          d.SetActive (false);

		

    if (magnitude > tavol && fizika) {
        Destroy (rigidbody);
        fizika = false;
     
        }
        
         // Same on-demand body as when fizika is off, but with fixed mass and drags.
         if (magnitude < tavol && !fizika && !rigidbody) {
        this.gameObject.AddComponent(typeof(Rigidbody));
        ((Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody))).mass = 100;
		((Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody))).drag = 0.01f;
		((Rigidbody)this.gameObject.GetComponent (typeof(Rigidbody))).angularDrag = 0.01f;

           fizika = true;
        }

	
	
	
	  // Forces the roll angle to zero each frame after physics has moved the body.
	  int e = 0;
	  this.transform.eulerAngles = new  Vector3 (transform.eulerAngles.x , transform.eulerAngles.y, e );
	
	


	
	
		
		
	}
	}

 void OnCollisionEnter(Collision collision) {
      // Landing on terrain clears szalitmany, which lets the fleeing movement run.
      if ( collision.gameObject.CompareTag ("terrain") && szalitmany) {
      szalitmany = false;
         }        
        }
        
        
}
