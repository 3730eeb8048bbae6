/*
 * On a collision with traktor, carparts or ufotraki, spawns csapas at that object's position with
 * this object's rotation.
 */
using UnityEngine;


public class kereszt : MonoBehaviour {

public Transform csapas;


void OnCollisionEnter(Collision collision) {
     
    if (
collision.gameObject.CompareTag ("traktor")
	||
collision.gameObject.CompareTag ("carparts")
	||
collision.gameObject.CompareTag ("ufotraki")
)

 {
     Transform clone;
       clone = Instantiate(csapas, 
	   collision.gameObject.transform.position,
	   transform.rotation) as Transform;
    }
}







}
