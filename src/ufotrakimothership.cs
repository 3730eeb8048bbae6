/*
 * Drives a flying object through a fixed sequence: fly toward the "ufocel" tagged object, ease
 * onto the "ufoidepakol" point, spawn a ufotraki copy there, wait, then rise and destroy itself.
 * The flags indul, lepakol, varakozik and elhuz hand over in that order, and the ufo child spins
 * the whole time; indul is never set true here, so the run must be started from outside.
 */
using UnityEngine;
using System;

[Serializable]
public class ufotrakimothership : MonoBehaviour {
	public float forgseb = 90f;
	public float sebesseg = 40f;
	public float kanyarodas = 10f;
	public float varakozoido;
	public float hanginditasido;
	public Transform ufo;
	public Transform ufotraki;
	public bool indul ;
	public bool lepakol;
	public bool elhuz;
	public bool varakozik;
	public Transform hova;
	public Transform sajat;
	public Transform idepakol;


	
	public virtual void  Start (){
		hova = GameObject.FindGameObjectWithTag("ufocel").transform;
		idepakol = GameObject.FindGameObjectWithTag("ufoidepakol").transform;
		sajat = transform;
	}
	
	public virtual void  Update (){
		// This is measured before this frame's movement, so the checks below use last frame's
		// position.
		var tavolsag = ( hova.position - sajat.position).magnitude;
		ufo.transform.Rotate(0, forgseb * Time.deltaTime, 0);
		
		if(indul == true){
			if(hanginditasido < 2){hanginditasido += Time.deltaTime;}
			if(hanginditasido > 2){audio.mute = false;}
			sajat.position += sajat.forward * sebesseg * Time.deltaTime;
			sajat.rotation = Quaternion.Slerp(sajat.rotation, 
				Quaternion.LookRotation(hova.position - sajat.position), kanyarodas * Time.deltaTime);
		}
		
		if(lepakol == true && ufotraki){
			// Each frame it moves one twentieth of the remaining gap, so the approach slows as it
			// nears.
			sajat.position = (sajat.position * 19 + hova.position) / 20;
			
			if(tavolsag < 2f){
				Destroy(rigidbody);
				Instantiate(ufotraki, idepakol.position, idepakol.rotation);
				lepakol = false;
				varakozik = true;
			}
		}
		
		if(varakozik == true){
			if(varakozoido < 3){varakozoido += Time.deltaTime;}
			if(varakozoido > 3){
				varakozik = false;
				elhuz = true;
			}		
		}
		
		// With sebesseg at 40 it climbs at about 13.3 units per second.
		if(elhuz == true){sajat.position += sajat.up * sebesseg/3 * Time.deltaTime;}
		
		if(80 < tavolsag && elhuz == true){Destroy(gameObject);}
	}

	public virtual void  OnTriggerEnter ( Collider  other  ){
		if(other.gameObject.CompareTag("ufocel")){
			// The target becomes the drop point, so the distance checks in Update now measure to
			// idepakol.
			hova = idepakol;
			indul = false;
			lepakol = true;
		}
	}
	
	public virtual void Main(){
	}

}
