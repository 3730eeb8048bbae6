/*
 * Drives a four-wheeled vehicle built from WheelCollider components. Each Update computes speed,
 * then turns button flags, input axes or the filtered accelerometer into steerButtons and
 * speedButtons. It then derives EngineRPM from the rear wheels and the current gear, shifts gears,
 * and applies rear motor and brake torque plus front steering. Gas, Brake, GoLeft and GoRight only
 * raise one-frame flags, which usePeadals consumes and clears. A GameMain on the object named
 * Player supplies settings and receives state, pause and resume save and restore the rigidbody's
 * velocities, and trigger callbacks forward wall and plane contacts and track a collider near
 * TrJoin.
 */
using UnityEngine;

public class CarControll : MonoBehaviour {
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float EngineTorque = 200.0f;
	public float MaxEngineRPM = 1750.0f;
	public float MinEngineRPM = 200.0f;
	public float BackMaxEngineRPM = -500.0f;
	public float brakeTorque = 200.0f;
	public bool isBraking;
	public float[] GearRatio;
	public int CurrentGear  = 0;
	public float EngineRPM;
	private bool bVontatoCollide;
	private Collider otherCollider;
	private bool bPressedGasOrBreak;
	private bool bPressedGasOrBreakBill;
	private bool bGasPressed;
	private bool bBrakePressed;
	private bool bSteerLeft;
	private bool bSteerRight;
	private bool  moveBack;
	private bool bBreak ;
	public float speedButtons; // gas & brake
	public float steerButtons;
	public float speed ;
	public GameObject MessageReceiver;
	private GameObject trJoint;
	private bool bPause;
	public bool CameramoveUp = false;
	/// <summary>
	/// Velocities captured by OnPauseGame while the body is made kinematic, and written back by
	/// OnResumeGame.
	/// </summary>
	private Vector3 saveVelocity = new Vector3(0.0f,0.0f,0.0f);
	private Vector3 saveAngularVelocity = new Vector3(0.0f,0.0f,0.0f);
	private bool bAwake = true;
	private GameMain gMain;
	public GameObject lastCloseObject ;
	// 加速度値を滑らかにするためのもの
	private float AccelerometerUpdateInterval = 1.0f / 60.0f;
	private Vector3 lowPassValue = Vector3.zero;
	/// <summary>
	/// Lerp weight for LowPassFilterAccelerometer. Start sets it to interval divided by GameMain's
	/// kernel width, so with a width of 1 it is about 0.017 and each call moves about 1.7% toward
	/// the new reading.
	/// </summary>
	private float LowPassFilterFactor;
	public Vector3 charJoinPos;
	CharacterJoint chJoint;

	/// <summary>
	/// Adds a CharacterJoint at charJoinPos that twists around the local up axis, connected to the
	/// given object's rigidbody. The twist range is ±70 degrees shifted by angle.
	/// </summary>
	public void CreateJoiner( float angle, GameObject utanfuto) {
		chJoint = gameObject.AddComponent<CharacterJoint>();

		chJoint.anchor = new Vector3( charJoinPos.x,charJoinPos.y, charJoinPos.z );
		chJoint.axis = new Vector3(0.0f, 1.0f, 0.0f);
		chJoint.swingAxis = new Vector3(1.0f, 0.0f, 0.0f);

		SoftJointLimit lowSJL = new  SoftJointLimit();
		// With angle 10 the limits become -60 and 80 degrees.
		lowSJL.limit = -70.0f + angle;

		SoftJointLimit highSJL = new  SoftJointLimit();
		highSJL.limit = 70.0f + angle;

		chJoint.lowTwistLimit = lowSJL;
		chJoint.highTwistLimit = highSJL;
		
		chJoint.connectedBody = utanfuto.rigidbody;
	}
	public void RemoveJoiner(){
		// chJoint holds only the joint from the latest CreateJoiner call, so only that one is
		// destroyed here.
		if(chJoint){
			Destroy(chJoint);
		}
	}
	// 周期的に実行
	// 入力値を滑らかにする
	public Vector3 LowPassFilterAccelerometer()
	{
		lowPassValue.x = Mathf.Lerp(lowPassValue.x, Input.acceleration.x, LowPassFilterFactor);
		lowPassValue.y = Mathf.Lerp(lowPassValue.y, Input.acceleration.y, LowPassFilterFactor);
		lowPassValue.z = Mathf.Lerp(lowPassValue.z, Input.acceleration.z, LowPassFilterFactor);
		return lowPassValue;
	}
	void Start () {
		// Moves the rigidbody's center of mass 0.5 down and 0.5 forward in local space.
		rigidbody.centerOfMass = new Vector3(0.0f,-0.5f, 0.5f);

		MessageReceiver = GameObject.Find("Player");
		trJoint = GameObject.Find("TrJoin");
		bAwake = true;
		gMain = GameObject.Find("Player").GetComponent<GameMain>();
		// Start needs an object named Player carrying GameMain, because the filter factor is read
		// from it here.
		LowPassFilterFactor = AccelerometerUpdateInterval / (float)gMain.LowPassKernelWidthInSeconds;
		lowPassValue = Input.acceleration;
	}
	public void Restart() {
		CurrentGear = 0;
		bBreak = true;
		CameramoveUp = false;

		rigidbody.isKinematic = false;
		rigidbody.velocity = new Vector3(0.0f,0.0f,0.0f);
		rigidbody.angularVelocity = new Vector3(0.0f,0.0f,0.0f);
		rigidbody.WakeUp();
	}
	private void usePeadals() {
		// An empty fuel tank returns before the flags are cleared, leaving speedButtons and
		// steerButtons at their last values.
		if(gMain.bShowFuelEmpty) {
			return;
		}
		if(!gMain.bEnableAccelerator) {
			// ドライブスティック
			if(Input.GetAxis("Horizontal") != 0) { // StickTilt Operation
				// A nonzero stick axis overrides the button ramp. Otherwise each held direction
				// moves steerButtons 0.1 per frame, clamped to ±1.
				steerButtons = Input.GetAxis("Horizontal");
			} else {
				if(bSteerRight) {
					steerButtons += 0.1f;
					if(steerButtons > 1.0) {
						steerButtons = 1.0f;
					}
				}
				if(bSteerLeft) {
					steerButtons -= 0.1f;
					if(steerButtons < -1.0) {
						steerButtons = -1.0f;
					}
				}
			}
			// Without steer buttons, steerButtons decays 0.1 per frame toward zero and snaps to 0
			// once within 0.1, so float drift cannot leave a tiny residual angle.
			if( bSteerLeft == false && bSteerRight == false && steerButtons != 0) {
				if(steerButtons > 0) {
					steerButtons -= 0.1f;
				}
				if(steerButtons < 0) {
					steerButtons += 0.1f;
				}
				if(Mathf.Abs(steerButtons) <= 0.1) {
					steerButtons = 0.0f;
				}
			}
		} else {
			// ジャイロアクセルモード
			LowPassFilterFactor = AccelerometerUpdateInterval / (1.0f - (float)gMain.LowPassKernelWidthInSeconds);
			Vector3 scAccel = LowPassFilterAccelerometer();
			// In gyro mode steering comes from the smoothed sideways acceleration, signed by the
			// device orientation, and is also stored in GameMain.
			steerButtons = -gMain.dDeviceOrientetion * scAccel.x;
			gMain.AcceleratorValue = steerButtons;
		}
				// ここから　Gas
		if(  (bBrakePressed == false) && (bGasPressed == false) ) {
			speedButtons = Input.GetAxis("Vertical");
			if(speedButtons > 0) {
				gMain.bGasPressed = true;
			}else {
				gMain.bGasPressed = false;
			}
			// Back
			if( EngineRPM < 0.0f && speedButtons > 0 ) {
				BackLeftWheel.brakeTorque = brakeTorque;
				BackRightWheel.brakeTorque = brakeTorque;
			} else if( EngineRPM > 0.0f && speedButtons < 0 ) {
				BackLeftWheel.brakeTorque = brakeTorque;
				BackRightWheel.brakeTorque = brakeTorque;
			} else if( speedButtons == 0 ) {
				// With no input a small brake torque of 60 slows the vehicle.
				BackLeftWheel.brakeTorque = 60;
				BackRightWheel.brakeTorque = 60;
			} else {
				BackLeftWheel.brakeTorque = 0.0f;
				BackRightWheel.brakeTorque = 0.0f;
			}
		} else {
			// Gas and brake buttons ramp speedButtons by 0.1 per frame within ±1, braking the rear
			// wheels while the wheels still turn against the pressed direction.
			if( bGasPressed )
			{
				speedButtons += 0.1f;
				if(speedButtons > 1.0) {
					speedButtons = 1.0f;
				}
				// Back
				if( EngineRPM < 0.0f ) {
					BackLeftWheel.brakeTorque = brakeTorque;
					BackRightWheel.brakeTorque = brakeTorque;
				} else  {
					BackLeftWheel.brakeTorque = 0.0f;
					BackRightWheel.brakeTorque = 0.0f;
				}
			}
			if( bBrakePressed ) 
			{
				speedButtons -= 0.1f;
				if(speedButtons < -1.0) {
					speedButtons = -1.0f;
				}
				// Back
				if( EngineRPM > 0.0f ) {
					BackLeftWheel.brakeTorque = brakeTorque;
					BackRightWheel.brakeTorque = brakeTorque;
				} else  {
					BackLeftWheel.brakeTorque = 0.0f;
					BackRightWheel.brakeTorque = 0.0f;
				}
			}
		}
		// Flags last one frame, so callers must call Gas, Brake, GoLeft or GoRight on every frame
		// the input is held.
		bGasPressed = false;
		bBrakePressed = false;
		bSteerLeft = false;
		bSteerRight = false;
	}
	public float GetCurrSpeed() {
		return speed;
	}
	private void CalculateSpeed() {
		float wheelRpm = (BackLeftWheel.rpm + BackRightWheel.rpm) / 2;
		// Rear wheel rpm 100 with radius 0.5 gives about 5.24 m/s, times 3.6 about 18.85 km/h.
		float rpmToMetersPerSecond = (wheelRpm * 2 * Mathf.PI * BackLeftWheel.radius / 60);
		speed = rpmToMetersPerSecond * 3.6f;
	}
	
	private void OnPauseGame()
	{
		if(gMain == null) {
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		if(gMain == null) {
			return;
		}
		if(gMain.GameState == GM.PLAYING) {
			// Only in the PLAYING state are velocities saved and the body frozen. bPause then
			// makes Update return early.
			saveVelocity = rigidbody.velocity;
			saveAngularVelocity = rigidbody.angularVelocity;
			rigidbody.isKinematic = true;
			bPause = true;
		}
	}
	
	private void OnResumeGame()
	{
		if(gMain == null) {
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		if(gMain == null) {
			return;
		}
		if(gMain.GameState == GM.PLAYING) {
			bPause = false;
			rigidbody.isKinematic = false;
			// Restores the saved motion and wakes the body so physics resumes immediately.
			rigidbody.velocity = saveVelocity;
			rigidbody.angularVelocity = saveAngularVelocity;
			rigidbody.WakeUp();
		}
	}
	public void StopTractor() {
		// Velocities are set only when the body is not kinematic. The next Update rewrites motor
		// torque unless bBreak is set or the vehicle is paused.
		if(!rigidbody.isKinematic) {
			rigidbody.velocity = new Vector3(0.0f,0.0f,0.0f);
			rigidbody.angularVelocity = new Vector3(0.0f,0.0f,0.0f);
		}
		BackLeftWheel.motorTorque = 0.0f;
		BackRightWheel.motorTorque = 0.0f;
		BackLeftWheel.brakeTorque = 900000;
		BackRightWheel.brakeTorque = 900000;
	}
	private void CheckUtTav() {
		if(trJoint == null) {
			trJoint = GameObject.Find("TrJoin");
		}
		if(gMain) {
			if(gMain.GameMode == 2) {
				return;
			}
			// Takes the current scenario of the current haulage level and finds its object
			// directly or by its spawned clone name.
			Scenario current = gMain.LevelHaulage[gMain.CurrentHaulageLevel].Scenarios[gMain.LevelHaulage[gMain.CurrentHaulageLevel].currentScenario];
			GameObject utanfuto = current.potkocsi;
			if(utanfuto == null) {
				utanfuto = GameObject.Find( current.sPotkocsi + "(Clone)");
			}
			if(utanfuto) {
				Vector3 utTavPos = utanfuto.transform.position;
				Vector3 dist = trJoint.transform.position - utTavPos;
				float nDist = dist.magnitude;
				// Closer than 15 units to TrJoin raises the camera. Moving beyond 15 from the same
				// object lowers it, and exactly 15 changes nothing.
				if(nDist < 15) {
					MessageReceiver.SendMessage("CameraMoveUp",this ,SendMessageOptions.DontRequireReceiver);
					CameramoveUp = true;
					lastCloseObject = utanfuto;
				} else if(nDist > 15 && (CameramoveUp == true  && utanfuto == lastCloseObject) ) {
					MessageReceiver.SendMessage("CameraMoveDown",this ,SendMessageOptions.DontRequireReceiver);
					CameramoveUp = false;
					lastCloseObject = null;
				}
			}
		}
	}
	void Update () {
		
		if(bPause == true) {
			return;
		}
		CalculateSpeed();
		usePeadals();
		// After Restart sets bBreak, the heavy brake holds until speed truncates to 0 (below 1
		// m/s). It is then released in time for this frame's motor torque.
		if((int)rigidbody.velocity.magnitude == 0 && bBreak == true) {
			bBreak = false;
			BackLeftWheel.brakeTorque = 0;
			BackRightWheel.brakeTorque = 0;
		}
		// EngineRPM is not recomputed after ShiftGears, so a gear change affects it only from the
		// next frame.
		EngineRPM = (BackLeftWheel.rpm + BackRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		// Over MaxEngineRPM forward or past BackMaxEngineRPM in reverse, throttle is cut for this
		// frame.
		if(EngineRPM > MaxEngineRPM) {
			speedButtons = 0;
		}
		if(EngineRPM < BackMaxEngineRPM) {
			speedButtons = 0;
		}
		// For example 875 of 1750 RPM gives pitch 1.5, capped at 2.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
		if(audio.pitch > 2.0f) {
			audio.pitch = 2.0f;
		}
		if(!bBreak) {
		// モータートルクは speedButtons の値で速度を調整される
			BackLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedButtons;
			BackRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedButtons;
		} else {
			BackLeftWheel.motorTorque = 0.0f;
			BackRightWheel.motorTorque = 0.0f;
			BackLeftWheel.brakeTorque = 900000;
			BackRightWheel.brakeTorque = 900000;
		}
		// Front wheels steer up to ±25 degrees.
		FrontLeftWheel.steerAngle = 25.0f * steerButtons;
		FrontRightWheel.steerAngle =  25.0f  * steerButtons;
	}
	
	// ギヤシフト
	public void  ShiftGears () {
		// Upshift picks the lowest gear whose ratio keeps RPM under the maximum. With wheel rpm
		// 500 and ratios 4, 2, 1, gear 0 gives 2000, so gear 1 (1000) is chosen. If none fits, the
		// gear stays.
		if ( EngineRPM >= MaxEngineRPM) {
			int AppropriateGear = CurrentGear;
			for ( int i = 0; i < GearRatio.Length; i ++ ) {
				if ( (BackLeftWheel.rpm + BackRightWheel.rpm) / 2 * GearRatio[i] < MaxEngineRPM ) {
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		// Downshift searches from the highest gear for the first one giving RPM above the minimum.
		// With negative wheel rpm none qualifies, so the gear stays.
		if ( EngineRPM <= MinEngineRPM) {
			int AppropriateGear = CurrentGear;
			for ( int j = GearRatio.Length-1; j >= 0; j -- ) {
				if ( (BackLeftWheel.rpm + BackRightWheel.rpm) / 2  * GearRatio[j] > MinEngineRPM) {
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
	

	//
	// コライダーチェック
	//
	public void OnTriggerStay(Collider other) {
		// Walls and Plane are only forwarded to MessageReceiver and never tracked as the nearby
		// collider.
		if(other.name == "Wall01" || other.name == "Wall02" || other.name == "Wall03" || other.name == "Wall04" || other.name == "Plane") {
			MessageReceiver.SendMessage("TriggerStayCar",other ,SendMessageOptions.DontRequireReceiver);
			return;
		}
		if(trJoint == null) {
			trJoint = GameObject.Find("TrJoin");
		}
		Vector3 otherObjPos = other.transform.position;
		Vector3 dist = trJoint.transform.position - otherObjPos;
		float nDist = dist.magnitude;
		// A collider within 1.2 of TrJoin is remembered as the current contact while it stays.
		if(nDist < 1.2) {
			bVontatoCollide = true;
			otherCollider = other;
		}
	}

	public void OnTriggerEnter(Collider other) {
		if(other.name == "Wall01" || other.name == "Wall02" || other.name == "Wall03" || other.name == "Wall04" || other.name == "Plane") {
			MessageReceiver.SendMessage("TriggerEnterCar",other ,SendMessageOptions.DontRequireReceiver);
			return;
		}
		if(trJoint == null) {
			trJoint = GameObject.Find("TrJoin");
		}
		Vector3 otherObjPos = other.transform.position;
		Vector3 dist = trJoint.transform.position - otherObjPos;
		float nDist = dist.magnitude;
		// Entering farther than 1.3 away clears any remembered contact.
		if(nDist > 1.3) {
			bVontatoCollide = false;
			otherCollider = null;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.name == "Wall01" || other.name == "Wall02" || other.name == "Wall03" || other.name == "Wall04" || other.name == "Plane") {
			MessageReceiver.SendMessage("TriggerExitCar",other ,SendMessageOptions.DontRequireReceiver);
			return;
		}
		if(trJoint == null) {
			trJoint = GameObject.Find("TrJoin");
		}
		// Only the flag is cleared, and GetCollider then drops otherCollider on its next call.
		bVontatoCollide  = false;
	}
	
	public Collider GetCollider() {
		if(bVontatoCollide == true) {
			return otherCollider;
		}
		otherCollider = null;
		return null;
	}
	
	public void ResetCollider() {
		bVontatoCollide = false;
		otherCollider = null;
	}

	public void Brake() {
		bBrakePressed = true;
		bPressedGasOrBreakBill = true;
	}
	
	public void Gas() {
		bGasPressed = true;
		bPressedGasOrBreakBill = true;
	}
	public void  GoLeft() {
		bSteerLeft = true;
	}
	public void GoRight() {
		bSteerRight = true;
	}

	public void AddCoin(int coinNum) {
		if(gMain) {
			gMain.AwardTapPoints(coinNum);
		}
	}
}
