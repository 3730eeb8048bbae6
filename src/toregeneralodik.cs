using UnityEngine;

/// <summary>
/// Raises the tower at 0.1 units per second until it passes y 7.747, and hides goz after 60
/// seconds.
/// </summary>
public class toregeneralodik : MonoBehaviour {
	
public bool regeneral = false;
public GameObject goz;//AMENNYIBEN VANNKÉS BEZÁRJUK
public float idozito=60;

void Update () {
	if (regeneral) {//REGENERALÓDIK
			if (goz != null) goz.SetActive(false);//BEZÁRJA A NAGY GOZÖT
			transform.position = new Vector3(transform.position.x, transform.position.y + (0.1f*Time.deltaTime), transform.position.z);//FEL MEGY
			if (transform.position.y > 7.747f) regeneral = false; // ADDIG MINT MÍG NEM ÉR A LEGFELSőBB PONTJABA ÉS MAÍD LEKAPCSOLJA MAGA
	}
	// The countdown runs only while not regenerating, and goz is hidden when it drops below zero.
	if ((goz!=null) && (!regeneral))idozito -= Time.deltaTime;
	if (idozito<0) {
		goz.SetActive(false);
		idozito = 60;//A GOZNAK EGY PERC
	}
	
}
}
