/*
 * Tracks the highest speed reached by the player's car, shows it as a Max label near kmLabel, and
 * saves it together with two speed milestone flags. Start loads saved values, and one second later
 * getPlayerCar fetches the CarControll from the PlayerCar object's carObj. LateUpdate then reads
 * the speed each frame, saves whenever a new maximum appears, and sends the 60 and 100 milestone
 * messages to Player once each. It also switches activeTime.isAktiveTime on or off by whether the
 * car has moved recently, and test buttons 5 and 6 force those speeds.
 */
using UnityEngine;

public class highSpeed : MonoBehaviour
{
	private float tractorHighSpeed;
	public float speed;
	CarControll myCar;
	public float disableTime = 5;
	private float preTime;
	public static bool _60Kmh;
	public static bool _100Kmh;
	
	private Vector3 attachObjectPos = new Vector3(0,0,0);
	private Transform attachObject;
	private Vector2 objectOffset = new Vector2(-4.9f,-0.085f);
	
	private int guiFontSize = 65;
	private int fontSize = 10;
	private Vector4 guiPos = new Vector4();
	public static bool isGui = true;
	
	/// <summary>
	/// This runs through Start's one-second Invoke; until then myCar is null and LateUpdate does
	/// not read a speed.
	/// </summary>
	void getPlayerCar()
	{
		PlayerCar pc = GameObject.Find("PlayerCar").GetComponent<PlayerCar>();
		myCar = pc.carObj.GetComponent<CarControll>();
	}
	
	void Awake() {
		fontSize = Screen.width / guiFontSize;
		guiPos = new Vector4(Screen.width * 0.5f - Screen.width / 5f / 2f, Screen.height * 0.9f, Screen.width / 2.5f, Screen.width / 20f);
	}
	
	void Start ()
	{
		Loading();
		preTime = Time.time;
		Invoke("getPlayerCar", 1.0f);
		// The label position is taken once here, so the label does not follow kmLabel if that
		// object moves later.
		if(GameObject.Find("kmLabel")) {
			attachObject = GameObject.Find("kmLabel").transform;
			attachObjectPos = moveDisplay.getAttachedObjectPos(attachObject);
		}
	}
	
	bool GetPlayerPerfBool(string key)
	{
		if (!PlayerPrefs.HasKey(key)) {
			PlayerPrefs.SetInt(key, 0);
		}
		
		return (PlayerPrefs.GetInt(key) == 0) ? false : true;
	}
	
	void SetPlayerPerfBool(string key, bool val)
	{
		PlayerPrefs.SetInt(key, (val) ? 1 : 0);
	}
	
	void Saving()
	{
		PlayerPrefs.SetFloat("tractorHighSpeed", tractorHighSpeed);
		SetPlayerPerfBool("_60Kmh", _60Kmh);
		SetPlayerPerfBool("_100Kmh", _100Kmh);
		PlayerPrefs.Save();
		// Saving runs on every new maximum, so this message and the disk write repeat on each
		// frame the speed keeps rising; the cast turns 62.7, for example, into 62.
		GameObject.Find("Player").SendMessage("addMaximumSpeedLeaderBoard", (long) speed, SendMessageOptions.DontRequireReceiver);
		Debug.Log("***Save highSpeed.." + speed);
	}
	
	void Loading()
	{
		// GetFloat returns 0 for a missing key, so the first run starts with a maximum of 0.
		tractorHighSpeed = PlayerPrefs.GetFloat("tractorHighSpeed");
		_60Kmh = GetPlayerPerfBool("_60Kmh");
		_100Kmh = GetPlayerPerfBool("_100Kmh");
		
		
		Debug.Log("***Load highSpeed.." + tractorHighSpeed);
	}
	
	void OnGUI()
	{
		isGui = moveDisplay.isGui;
		if(!isGui)
			return;
		
 		GUI.skin.label.fontSize = fontSize;
		GUI.skin.button.fontSize = fontSize;
		
		GUI.contentColor = Color.black;
		// The black copy is drawn first and the white one one pixel right and up, which outlines
		// the text.
		GUI.Label (new Rect((attachObjectPos.x + Screen.width * objectOffset.x / 100.0f),
			                (Screen.height - (attachObjectPos.y + Screen.height * objectOffset.y)),
			                guiPos.z,
							guiPos.w),
				           "Max: " + (int) tractorHighSpeed + "km/h");

		GUI.contentColor = Color.white;
		GUI.Label (new Rect((attachObjectPos.x + Screen.width * objectOffset.x / 100.0f) + 1,
			                (Screen.height - (attachObjectPos.y + Screen.height * objectOffset.y + 1)),
			                guiPos.z,
							guiPos.w),
				           "Max: " + (int) tractorHighSpeed + "km/h");
	}
		
	void LateUpdate ()
	{
		if(myCar) {
			speed = myCar.speed;

			// The comparison is strict, so a speed equal to the stored maximum does not trigger a
			// save.
			if(tractorHighSpeed < speed) {
				tractorHighSpeed = speed;
				Saving();
			}
		}
		
		// Speed is set to 62 or 110 with its flag cleared, so the milestone checks below fire in
		// this same frame; next frame myCar's reading replaces speed again.
		if(testGui.toolbarInt == 5) {
			testGui.toolbarInt = 0;
			_60Kmh = false;
			speed = 62;
			tractorHighSpeed = speed;
			Saving();
		}

		if(testGui.toolbarInt == 6) {
			testGui.toolbarInt = 0;
			_100Kmh = false;
			speed = 110;
			tractorHighSpeed = speed;
			Saving();
		}
		
		// A speed below 0.05 counts as standing still. After more than disableTime seconds (5 by
		// default) without movement the activity count stops, and any movement restarts it and
		// resets the timer; if the car stops at t=10, counting halts just after t=15.
		if(speed < 0.05f) {
			if(Time.time - preTime > disableTime) {
				activeTime.isAktiveTime = false;
			}
		} else {
			preTime = Time.time;
			activeTime.isAktiveTime = true;
		}

		// The flag, kept with the saved state, lets each milestone fire only once.
		if(speed >= 60 && !_60Kmh) {
			Debug.Log("_60Kmh Event");
			GameObject.Find("Player").SendMessage("add60KmhMilestone", true, SendMessageOptions.DontRequireReceiver);
			GameObject.Find("Player").SendMessage("milestone_60Kmh", gameObject, SendMessageOptions.DontRequireReceiver);
			_60Kmh = true;
			SetPlayerPerfBool("_60Kmh", _60Kmh);
			
		}

		// This is checked separately from the 60 check, so a first reading of 110 fires both
		// milestones in one frame.
		if(speed >= 100 && !_100Kmh) {
			Debug.Log("_100Km Event");
			GameObject.Find("Player").SendMessage("add100KmhMilestone", true, SendMessageOptions.DontRequireReceiver);
			GameObject.Find("Player").SendMessage("milestone_100Kmh", gameObject, SendMessageOptions.DontRequireReceiver);
			_100Kmh = true;
			SetPlayerPerfBool("_100Kmh", _100Kmh);
		}
	}
}
