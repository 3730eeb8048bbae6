using UnityEngine;

/// <summary>
/// Gives the prop a Rigidbody only while the tractor is within tavol units, removing it beyond that
/// to save physics cost.
/// </summary>
public class rigidbodylod : MonoBehaviour {
	
public Transform traktor;//KERESÜNK EGY TRAKTÓROS CIMKÉT
public Transform myTransform;//MI ENNEK AZ OBJEKTUMNAK
public int tavol = 30;
public float mass = 1000;
public float drag = 0.1f;
public float angular = 0.1f;
public bool fizika;
public bool megvanatraki = false;

	public void Awake () {
		myTransform = transform;//ÖNMAGÁRA
        // Without fizika set in the Inspector the prefab's own Rigidbody is dropped at start and
        // re-added on approach.
        if (!fizika) Destroy(rigidbody);
        if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
			print(GameObject.FindWithTag("traktor").name);
		}
		
	}

	public void Update () {
		// The tractor may spawn after this prop, so the tag lookup is retried every frame until
		// found.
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
        // A body Awake's Destroy has not removed yet is waited out, so the settings go to the new one.
        if ((dist < tavol) && (!fizika) && !rigidbody)
        {   
				// The new Rigidbody gets its settings from the public fields, not from any prefab
				// Rigidbody.
				gameObject.AddComponent(typeof(Rigidbody));
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).mass = mass;						
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).drag = drag;						
				((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).angularDrag = angular;						
				fizika = true;		
		}				
		}
		
	}
}
