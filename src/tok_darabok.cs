using UnityEngine;

/// <summary>
/// Removes a broken piece once the tractor is more than tavol units away.
/// </summary>
public class tok_darabok : MonoBehaviour {
	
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
			// Truncated to int, so the piece is kept up to just under tavol plus one.
			distance = (int) (traktor.position - myTransform.position).magnitude;//A DOLOG K√ñZT√ºNK
			if (distance > tavol) Destroy(gameObject);// AUTOMATIKUSAN TOROLJUK		
		}
		
	}
}
