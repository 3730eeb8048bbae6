/*
 * Keeps a visual wheel matched to a WheelCollider each physics step: it places the wheel on the
 * ground or at full suspension drop, spins and steers it from the collider, and spawns a slip
 * effect on strong sideways slip.
 */
using UnityEngine;
using System;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour{
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	private float RotationValue = 0.0f;
	
	public virtual void  FixedUpdate (){
		var ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		RaycastHit hit = new RaycastHit();
		
		// The ray runs suspensionDistance plus radius down the collider's up axis, and a hit puts
		// the wheel centre one radius above the contact point.
		if (Physics.Raycast (ColliderCenterPoint, - CorrespondingCollider.transform.up, out hit,CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius)) {
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}else{
		transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue,CorrespondingCollider.steerAngle,0);
		// 360 / 60 is integer division giving 6, so 100 rpm adds 600 degrees per second.
		RotationValue += CorrespondingCollider.rpm * (360 / 60) * Time.deltaTime;
		
		WheelHit CorrespondingGroundHit = new WheelHit();
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		
		// A new prefab instance is spawned on every physics step while the slip stays above 2.
		if( Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 2f && SlipPrefab != null){
			Instantiate(SlipPrefab, CorrespondingGroundHit.point,Quaternion.identity);
		}
	
	}

	public virtual void Main(){
	}
}
