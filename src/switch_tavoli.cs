using UnityEngine;

/// <summary>
/// Destroys this object once the tractor is more than tavol units away.
/// </summary>
public class switch_tavoli : MonoBehaviour {
	
public Transform traktor;//KERESÜNK EGY TRAKTÓROS CIMKÉT
public Transform myTransform;//MI ENNEK AZ OBJEKTUMNAK
public int tavol = 30;
public int distance;
public bool megvanatraki = false;
	
	public void Awake () {
		myTransform = transform;//ÖNMAGÁRA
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
			// Distance is truncated to int, so 30.9 counts as 30 and the object survives at the
			// default tavol.
			distance = (int) (traktor.position - myTransform.position).magnitude;//A DOLOG KÖZTüNK
			if (distance > tavol) Destroy(gameObject);// AUTOMATIKUSAN TOROLJUK		
		}
		
	}
}
