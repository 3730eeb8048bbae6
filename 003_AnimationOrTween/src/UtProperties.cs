using UnityEngine;

/// <summary>
/// Trailer setup: wheels, join point and an optional glide of the body towards joinPos.
/// </summary>
public class UtProperties : MonoBehaviour {
		
	
	
	public Transform Wheel01;
	public Transform Wheel02;
	public Transform JoinPoint;
	public Transform mainTransform;
	public WheelCollider w1coll;
	public WheelCollider w2coll;
	public bool bEnableMoveJoinPoint;
	public Vector3	joinPos;
	float xmove;
	float ymove;
	float zmove;
	
	
	public float	m_wheelRotationAngle01;	
	
	public float AntiRoll = 5000.0f;
	
	// Use this for initialization
	void Start () {
		// Lowered centre of mass to resist rolling over.
		rigidbody.centerOfMass = new Vector3(0.0f, -0.5f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(bEnableMoveJoinPoint){
			xmove = transform.position.x;
	   		ymove = transform.position.y;
			zmove = transform.position.z;
			// The blend factor scales with frame time, so the step is frame-rate independent but
			// very small per frame.
			xmove = Mathf.Lerp(xmove, joinPos.x, 0.0001f * Time.deltaTime);
			ymove = Mathf.Lerp(ymove, joinPos.y, 0.0001f * Time.deltaTime);
			zmove = Mathf.Lerp(zmove, joinPos.z, 0.0001f * Time.deltaTime);
			transform.position = new Vector3(xmove, ymove, zmove);
			// Compares distances from the world origin, not the gap between the two points.
			if((transform.position.magnitude - joinPos.magnitude) < 0.0001){
				bEnableMoveJoinPoint = false;
			}
		}
	}

}
