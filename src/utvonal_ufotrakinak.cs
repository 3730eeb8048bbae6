/*
 * Waypoint for ufotraki objects: on trigger entry it gives the object a random entry of hova as
 * its next target.
 */
using UnityEngine;
using System;

[Serializable]
public class utvonal_ufotrakinak : MonoBehaviour {
	
	public Transform[]  hova;
	public int veletlen;
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if(other.gameObject.CompareTag("ufotraki")){
			if(other.gameObject.GetComponent(typeof(ufotraki)) as ufotraki != null){
				veletlen = UnityEngine.Random.Range(0 , this.hova.Length);
				Debug.Log("******** UFO:" + other.gameObject.GetComponent(typeof(ufotraki)));
				
				// If the pick matches the current target it rolls once more, and that second roll
				// may pick it again.
				if(!object.Equals(((ufotraki)other.gameObject.GetComponent(typeof(ufotraki))).hova, hova[veletlen])){
					((ufotraki)other.gameObject.GetComponent(typeof(ufotraki))).hova = hova[veletlen];
				}else{
					((ufotraki)other.gameObject.GetComponent(typeof(ufotraki))).hova = hova[UnityEngine.Random.Range(0 , this.hova.Length)];
				}
				
			}
		}
	}
	
	public virtual void Main(){
	}
}
