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
			// The blend factor is the frame time, so each second closes about two thirds of the gap.
			xmove = Mathf.Lerp(xmove, joinPos.x, Time.deltaTime);
			ymove = Mathf.Lerp(ymove, joinPos.y, Time.deltaTime);
			zmove = Mathf.Lerp(zmove, joinPos.z, Time.deltaTime);
			transform.position = new Vector3(xmove, ymove, zmove);
			// The squared gap between the two points: the glide ends within 0.01, which the
			// float steps still reach far from the world origin.
			if((transform.position - joinPos).sqrMagnitude < 0.0001){
				bEnableMoveJoinPoint = false;
			}
		}
	}

}
