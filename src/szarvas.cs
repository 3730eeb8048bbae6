/*
 * Runs a distance-driven behaviour around the tractor for the object and its animated child e.
 * Closer than kozel it starts fleeing and plays fut, and it goes back to idle only beyond tavol.
 * While idle it picks a new animation every few seconds. Within nagyontavol it gets a heavy
 * rigidbody, and beyond that distance the body is removed and e is hidden.
 */
using UnityEngine;

public class szarvas : MonoBehaviour {
	
public GameObject e;
private Transform traktor;//KERESÜNK EGY TRAKTÓROS CIMKÉT
public int moveSpeed = 11;
public int rotationSpeed = 4;
public int kozel = 30;
public int tavol = 50;
public int nagyontavol = 65;
private bool menekul = false;
private Transform myTransform;//MI ENNEK AZ OBJEKTUMNAK
private float timer = 0;
private float veletlen = 10;
private float mitcsinal;
public bool fizika;
public bool megvanatraki = false;

	public void Awake () {
		e.animation.Play("all");//ALAPBOLA ALTAT
		// Integer Range excludes 10, so the idle interval is a whole 5 to 9 seconds.
		veletlen = Random.Range(5,10);
		myTransform = transform;//ÖNMAGÁRA
        if (!fizika) Destroy(rigidbody);
        if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
		
	}

	void LateUpdate () {
		if(traktor == null)//HA MEG SEMMI NEM TÖRTÉNT
        {
		  if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		  }
        }
		else
		{
	
		
		timer += Time.deltaTime;
	float dist;
    if(traktor) {
		dist = (traktor.position - myTransform.position).magnitude;//A DOLOG KÖZTüNK
		if (dist < (nagyontavol+20)) e.SetActive(true);
    	// Fleeing starts under kozel (30) but ends only past tavol (50), so between 30 and 50 the
    	// current state holds and the animation does not flip back and forth.
    	if ((dist < kozel) && (menekul == false))//HA KÉSZÜLNEK MENEKEDNI
    	{
			menekul = true;
			e.animation.Play("fut");
        }
     	if ((dist > tavol) && (menekul == true))//HA ELEG TÁVOL VÉG ABBA HAGYJA
    	{
			menekul = false;
			e.animation.Play("all");
			e.animation.Stop();
        }

    	if (menekul == true) {
        	// The object turns to face the tractor and then steps backward along its forward axis,
        	// which carries it straight away from the tractor.
        	myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (traktor.position - myTransform.position), rotationSpeed * Time.deltaTime);//TÁVOL FORDÍTÁS
        	myTransform.position -= myTransform.forward * moveSpeed * Time.deltaTime;//MENEKÜLŐS MOZGÁS
     	}
		
		if ((menekul == false) && (timer > veletlen)) {//NEM MENEKÜL
			timer = 0;
			// The integer range gives 0 to 9, so nezelodik plays for 6 to 9, four times in ten,
			// and otherwise the idle pose is held still.
			mitcsinal = Random.Range(0, 10);
			if (mitcsinal > 5) e.animation.Play("nezelodik");
			else {
				e.animation.Play("all");
				e.animation.Stop();
				}
		}
		// Checking !rigidbody skips the add while a body from an earlier Destroy is still present.
		if ((dist < nagyontavol) && (fizika == false) && !rigidbody)
        {   
				gameObject.AddComponent(typeof(Rigidbody));
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).mass = 10000;						
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).drag = 0.1f;						
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).angularDrag = 0.1f;						
				fizika = true;	
				e.animation.Play("all");//ALAPBOLA ALTAT
				e.animation.Stop();	
		}
		else if ((dist > nagyontavol) && (fizika == true))
		{
				 Destroy(rigidbody);
				 fizika = false;
				 // Removing the body also hides e, and e is shown again once the tractor is within
				 // nagyontavol plus 20 (85 by default).
				 e.SetActive(false);
		}
    }
	// Clearing the z Euler angle each frame stops the object from rolling sideways.
	gameObject.transform.eulerAngles = gameObject.transform.eulerAngles + new Vector3(0, 0, -gameObject.transform.eulerAngles.z);					
	}
}
}
