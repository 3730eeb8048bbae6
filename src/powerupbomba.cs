/*
 * On hitting terrain, spawns powerup at this object's pose and removes this object.
 */
using UnityEngine;


public class powerupbomba : MonoBehaviour {

	public Transform powerup;


  void OnCollisionEnter(Collision collision) {

     if ( collision.gameObject.CompareTag ("terrain")) {
     
     
     Instantiate (powerup,transform.position, transform.rotation);
    DestroyObject(gameObject);
         }
        }
        
}
