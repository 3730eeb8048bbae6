/*
 * Spawns and drives the player's tractor. Awake caches GameMain from the "Player" object and fills
 * the prefab name list, and InitPlayerCar then replaces carObj with the chosen prefab and sets it
 * up for the game mode. Reset returns the car to the pose saved by the last InitPlayerCar. UnJoin
 * makes the body kinematic, and FixedUpdate releases it on the next physics step. InitPlayerCar,
 * Reset and UnJoin each either connect the car's hinge to its own rigidbody or, with no hinge,
 * call CarControll.RemoveJoiner. Gas, Brake, GoLeft and GoRight pass input on to CarControll.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerCar : MonoBehaviour {	
	private GameMain gMain;
	public GameObject carObj;
	public GameObject Traktor;
	public GameObject Utanfuto;
	public Vector3 UtPos;
	private Vector3 initialPos;
	private Quaternion initialRot;
	public int TraktorType;
	public GameObject JoinObject;
	public Vector3 HingeJointPos;
	public Vector3 HingeJointAxis;

	public float maxSpeed = 42.0f;
	public float minSpeed = -10.0f;
	public bool bsetKinematic;
    public bool bEnableRadar = true;

	List<string> traktors;
	
	public Vector3 jLocalPos;
	public Quaternion jLocalRot;
	
	private GameObject radar;
		
	/// <summary>
	/// The hinge turns about the vertical axis and is anchored in local space 0.1 up and 2.47 back
	/// along z; connectedBody is left unset.
	/// </summary>
	public void AddJoin(){
		HingeJoint joint = carObj.AddComponent<HingeJoint>();
		joint.axis = new Vector3(0.0f, 1.0f, 0.0f);
		joint.anchor = new Vector3(0.0f, 0.1f, -2.47f);
	}

    public void EnableRadar(bool enable)
    {
        // Does nothing until InitPlayerCar has looked up the radar object.
        if (radar != null) radar.SetActive(enable);
    }
	
	public void InitPlayerCar(int car, int gamemode)
	{
		if(carObj != null)
		{
			// Destroying the old car first means repeated calls leave only one car instance.
			Destroy(carObj);
		}
		// Reset later restores this saved pose.
		initialPos = this.transform.position;
		initialRot = this.transform.rotation;
		// car indexes the twelve-entry list built in Awake, so it must be 0 to 11; the car spawns
		// with identity rotation and receives the saved rotation further down.
		carObj = Instantiate(Resources.Load("prefabs/"+traktors[car], typeof(GameObject )),this.transform.position, Quaternion.identity) as GameObject;
        
        if(gamemode == 2)
        {
            carObj.AddComponent<moveDisplay>();
            carObj.GetComponent<moveDisplay>().bIsGui=true;
        }
		
		radar = GameObject.Find("radar");
		// In game mode 1 the radar and every active object tagged "practice" are switched off.
		if(gamemode == 1)
        {
			if (radar != null)
			{
				radar.SetActive(false);
			}
			
			GameObject[] practiceObjects = GameObject.FindGameObjectsWithTag("practice");
			foreach(var practiceObj in practiceObjects)
			{
				if(practiceObj)
				  practiceObj.SetActive(false);
			}
		
		}
		
		carObj.transform.rotation = initialRot;
		JoinObject = GameObject.Find("TrJoin");
		// The TrJoin object's local pose is kept in jLocalPos and jLocalRot.
		jLocalPos = JoinObject.transform.localPosition;
		jLocalRot = JoinObject.transform.localRotation;
		HingeJoint hj = carObj.GetComponent<HingeJoint>();
		
		CarControll carControl = carObj.GetComponent<CarControll>();
		carControl.Restart();
		if(hj == null){
			carControl.RemoveJoiner();
		}else{
			hj.connectedBody = carObj.rigidbody;
		}		
		
		AudioSource asrc = carObj.audio;
		// SoundFxValue is read as a percent, so 75 gives a volume of 0.75.
		asrc.volume = (float)gMain.SoundFxValue / 100.0f;
		
		// Each new car starts with the default reverse limit of -10.
		minSpeed = -10.0f;
     }
	
	void Awake() {
		gMain = GameObject.Find("Player").GetComponent<GameMain>();
		
		traktors = new List<string>();
		traktors.Add("Traktor01_join");
		traktors.Add("Traktor02_join");
		traktors.Add("Traktor03_join");
		traktors.Add("Traktor04_join");
		traktors.Add("Traktor05_join");
		traktors.Add("Traki7ufo");
		traktors.Add("Traktor07_join");
		traktors.Add("Traktor08_join");
		traktors.Add("Traktor09_join");
		traktors.Add("Traktor10_join");
		traktors.Add("Traktor11_join");
		traktors.Add("Traktor12_join");
	}
	
	// Use this for initialization
	void Start () {
	}
	public void OnTriggerEnter(Collider other){
		print("Playercar: "+other.name);
	}
	
	public void Reset(){
	// Does nothing before the first InitPlayerCar.
	if(carObj == null) return;
	carObj.transform.rotation = initialRot;
	carObj.transform.position = initialPos;
		HingeJoint hj = carObj.GetComponent<HingeJoint>();
		if(hj == null)
		{
			CarControll carControl = carObj.GetComponent<CarControll>();
			carControl.RemoveJoiner();
		}
		else
		{
			hj.connectedBody = carObj.rigidbody;
		}
		CarControll carControl2 = carObj.GetComponent<CarControll>();
		carControl2.Restart();
	}
	
	public void UnJoin(){
		if(carObj){
			// The car stays frozen only until the next FixedUpdate, which bsetKinematic signals.
			carObj.rigidbody.isKinematic = true;
			bsetKinematic = true;
			HingeJoint hj = carObj.GetComponent<HingeJoint>();
			if(hj){
				hj.connectedBody = carObj.rigidbody;
			}else{
				CarControll carControl = carObj.GetComponent<CarControll>();
				carControl.RemoveJoiner();
			}
		}
	}
	
	void FixedUpdate() {
		// One physics step after UnJoin, the body becomes dynamic again with zero linear and
		// angular velocity, so it starts at rest.
		if(carObj && bsetKinematic){  // tried to move after unjoin
			bsetKinematic = false;
		    carObj.rigidbody.isKinematic = false;
			carObj.rigidbody.velocity = new Vector3(0.0f,0.0f,0.0f);
			carObj.rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
			carObj.rigidbody.WakeUp();
		}
		switch(gMain.GameState){ 
			case 0 : break;
			case GM.PLAYING :
			if(carObj!=null)
			{
				CarControll cc = carObj.GetComponent<CarControll>();
				
				// While the in-game menu is active, kmLabel shows the absolute speed truncated to
				// a whole number: a speed of -7.6 displays as "7 km/h".
				if(gMain.bIngameMenuActive)
				{
					GameObject Labelobj = GameObject.Find ("kmLabel");
					UILabel kmlabel = Labelobj.GetComponent<UILabel>();
					if(kmlabel)
					{
						int value = (int)Mathf.Abs(cc.GetCurrSpeed());
						string text = string.Format ("{0} km/h", value);
						kmlabel.text =  text;
					}
					
				}
			}break;
		} // end switch
	}
	
	/// <summary>
	/// Brake, Gas, GoLeft and GoRight need a car from InitPlayerCar and look up CarControll on
	/// every call.
	/// </summary>
	public void Brake(){
		CarControll carControl = carObj.GetComponent<CarControll>();
		carControl.Brake();
	}
	public void Gas(){
		CarControll carControl = carObj.GetComponent<CarControll>();
		carControl.Gas();
	}	
	public void GoLeft(){
		CarControll carControl = carObj.GetComponent<CarControll>();
		carControl.GoLeft();
	}
	public void GoRight(){
		CarControll carControl = carObj.GetComponent<CarControll>();
		carControl.GoRight();
	}
}
