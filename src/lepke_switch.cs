/*
 * When a non-trigger collider tagged triggerTag or ufotraki enters, spawns mit at hova's pose by
 * chance, or every time if biztosbekapcsol is set.
 */
using UnityEngine;


public class lepke_switch : MonoBehaviour {

public string triggerTag = "carparts";
public Transform mit;
public Transform hova;
public float veletlen = 10f;
public bool biztosbekapcsol;

    void OnTriggerEnter(Collider other) {
	// Entering trigger colliders are ignored, so only solid bodies count.
	if (other.isTrigger) return;


if (other.gameObject.tag == triggerTag) {
        // Integer Random.Range gives 0 to 9, so only 6 to 9 pass: four chances in ten.
        veletlen  = Random.Range(0, 10);

        if (veletlen > 5 || biztosbekapcsol )
             Instantiate(mit, hova.position  , hova.rotation );              
}


   if ( other.gameObject.CompareTag("ufotraki") ) {
        veletlen  = Random.Range(0, 10);

        if (veletlen > 5 || biztosbekapcsol )
             Instantiate(mit, hova.position , hova.rotation  );              
}

        }
        

}
