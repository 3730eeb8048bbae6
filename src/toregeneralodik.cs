using UnityEngine;

/// <summary>
/// Raises the tower at 0.1 units per second until it passes y 7.747, and hides goz after 60
/// seconds.
/// </summary>
public class toregeneralodik : MonoBehaviour {
	
public bool regeneral = false;
public GameObject goz;//AMENNYIBEN VANNK√âS BEZ√ÅRJUK
public float idozito=60;

void Update () {
	if (regeneral) {//REGENERAL√ìDIK
			if (goz != null) goz.SetActive(false);//BEZ√ÅRJA A NAGY GOZ√ñT
			transform.position = new Vector3(transform.position.x, transform.position.y + (0.1f*Time.deltaTime), transform.position.z);//FEL MEGY
			if (transform.position.y > 7.747f) regeneral = false; // ADDIG MINT M√çG NEM √âR A LEGFELS≈ëBB PONTJABA √âS MA√çD LEKAPCSOLJA MAGA
	}
	// The countdown runs only while not regenerating, and goz is hidden when it drops below zero.
	if ((goz!=null) && (!regeneral))idozito -= Time.deltaTime;
	if (idozito<0) {
		goz.SetActive(false);
		idozito = 60;//A GOZNAK EGY PERC
	}
	
}
}
