using UnityEngine;

/// <summary>
/// Destroys this object once the tractor is more than tavol units away.
/// </summary>
public class torol_tavolit : MonoBehaviour {

public Transform traktor;//KERES√úNK EGY TRAKT√ìROS CIMK√âT
public Transform myTransform;//MI ENNEK AZ OBJEKTUMNAK
public int tavol = 30;
public int distance;
public bool megvanatraki = false;
	
	public void Awake () {
		myTransform = transform;//√ñNMAG√ÅRA
		if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}		
	}

	public void Update () {
		if(traktor == null)//HA MEG SEMMI NEM T√ñRT√âNT
        {
		  if(GameObject.FindWithTag("traktor")){
			traktor = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		  }
        }
		else
		{
			// The distance is truncated toward zero, so 30.9 stays at the default limit.
			distance = (int) (traktor.position - myTransform.position).magnitude;//A DOLOG K√ñZT√ºNK
			if (distance > tavol) Destroy(gameObject);// AUTOMATIKUSAN TOROLJUK		
		}
		
	}
}
