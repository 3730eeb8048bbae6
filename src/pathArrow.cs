/*
 * Each frame, turns this arrow toward the current haulage level's target, which GameMain picks
 * based on whether cargo is joined. The arrow looks at the target at its own height, then tilts 45
 * degrees about its local x axis.
 */
using UnityEngine;

public class pathArrow : MonoBehaviour {

	public GameMain	gMain;
	private Transform initTransform;
	
	public float currentRotationAngle;
	public GameObject target;
	public Quaternion initRotation;
	public float rotationDamping = 3.0f;
	// Use this for initialization
	void Start () {	
		GameObject player = GameObject.Find("Player");
		gMain = player.GetComponent<GameMain>();
		initRotation = new Quaternion(transform.rotation.x , transform.rotation.y, transform.rotation.z, transform.rotation.w);
	}
	
	// Update is called once per frame
	void Update () {
		if(gMain){
			target = gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetTarget(gMain.bCargoJoined);
			if(target){
			// Using the arrow's own y keeps the turn horizontal, so only the heading follows the
			// target.
			transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));
			transform.Rotate(new Vector3(1.0f, 0.0f, 0.0f), -45.0f);			
			}			
		}
	
	}
}
