/*
 * Acts as a waypoint: when an object tagged "auto" enters the trigger, it writes the next target,
 * this waypoint as ittvoltam, and a random x offset into that object's auto component. A waypoint
 * with hova2 set is a fork that chooses at random between hova and hova2.
 */
using UnityEngine;
using System;

[Serializable]
public class utvonal : MonoBehaviour {
	public Vector3  veletlen;
	public Transform thisTransform;
	public Transform hova;
	public Transform hova2;
	public Transform hova_visszafele;

	public bool  elagazas;

	public virtual void  Awake (){
		thisTransform = GetComponent(typeof(Transform)) as Transform;		
		if(hova2){elagazas = true;}
	}
	
	public virtual void OnTriggerEnter (Collider other){
		// The integer Range overload excludes its maximum, so the x offset is either -1 or 0.
		veletlen = new Vector3(UnityEngine.Random.Range(-1, 1) , 0 , 0);
		
		int idougyozo;
		if(elagazas){
			idougyozo = UnityEngine.Random.Range(0,10);
		}else{
			// Ten forces the hova branch when there is no fork.
			idougyozo = 10;
		}
		
		if(other.gameObject.CompareTag("auto")){
			if(idougyozo > 5){
				// A car whose ittvoltam is the waypoint it would be sent to goes to
				// hova_visszafele instead, so it does not turn back along the same leg.
				if(((auto)other.gameObject.GetComponent(typeof(auto))).ittvoltam == hova)
				{
					((auto)other.gameObject.GetComponent(typeof(auto))).hova = hova_visszafele;
					((auto)other.gameObject.GetComponent(typeof(auto))).ittvoltam = thisTransform;
					((auto)other.gameObject.GetComponent(typeof(auto))).veletlen = veletlen;
				}else{
					((auto)other.gameObject.GetComponent(typeof(auto))).hova = hova;
					((auto)other.gameObject.GetComponent(typeof(auto))).ittvoltam = thisTransform;
					((auto)other.gameObject.GetComponent(typeof(auto))).veletlen = veletlen;
				}}
			
			if(idougyozo < 5){
				if(((auto)other.gameObject.GetComponent(typeof(auto))).ittvoltam == hova2){
					((auto)other.gameObject.GetComponent(typeof(auto))).hova = hova_visszafele;
					((auto)other.gameObject.GetComponent(typeof(auto))).ittvoltam = thisTransform;
					((auto)other.gameObject.GetComponent(typeof(auto))).veletlen = veletlen;
				}else{
					((auto)other.gameObject.GetComponent(typeof(auto))).hova = hova2;
					((auto)other.gameObject.GetComponent(typeof(auto))).ittvoltam = thisTransform;
					((auto)other.gameObject.GetComponent(typeof(auto))).veletlen = veletlen;
				}
			}
		}
	}
	
	public virtual void Main(){
	}
}
