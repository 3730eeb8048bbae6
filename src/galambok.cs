using UnityEngine;


public class galambok : MonoBehaviour {

public float number = 0.25f;   
public int later;
Texture2D texture;
public float lassit = 20;
public Transform thisTransform;

 //set everything up when the scene starts
 public void Start(){
    // Random.Range with int arguments returns an int from 8 to 11, so the texture steps every 9 to
    // 12 frames and faster birds animate more slowly.
    lassit = Random.Range(8, 12);
   texture = (Texture2D)renderer.material.mainTexture;
   thisTransform = (Transform) GetComponent(typeof(Transform));
 }


 //update the scenes main texture by scrolling the texture in the Y axis over time
 public void LateUpdate(){
	later += 1;
	if (later > lassit){
		Vector2 offset = renderer.material.mainTextureOffset;
		offset.y += number;
		renderer.material.mainTextureOffset = offset;
		later = 0;
	}
     // move forward
     thisTransform.position += thisTransform.up * (lassit/2) * Time.deltaTime;
     // Speed scales with lassit: upward at half of it, sideways at its full value, per second.
     thisTransform.position += thisTransform.right * (lassit) * Time.deltaTime;
 }

}
