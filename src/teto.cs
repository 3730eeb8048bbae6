/*
 * Once all three oszlop objects are destroyed, spawns mit at hova and removes this object.
 */
using UnityEngine;

public class teto : MonoBehaviour {
	
public GameObject oszlop1;
public GameObject oszlop2;
public GameObject oszlop3;
public Transform mit;
public Transform hova;


void Update () {
	if ((!(oszlop1)) && (!(oszlop2)) && (!(oszlop3))) {
		Instantiate(mit, hova.position, hova.rotation);
		DestroyObject(gameObject);
	}
}

}
