/*
 * Measures how far the player's rigidbody travels, turns that into a shown distance, saves it, and
 * fires the 1.6 and 10 milestones once each. Awake looks up Player, the anchor object and the
 * camera by name, loads saved values, and schedules getMove every second and isTutorialWin every
 * 0.1 seconds. getMove adds the straight-line distance since the last sample, scaled by multiply.
 * Saves happen on destroy, quit, focus change and pause change. The static isGui and
 * getAttachedObjectPos are shared with the other HUD labels, and OnGUI handles test buttons 1 and
 * 2.
 */
using UnityEngine;

public class moveDisplay : MonoBehaviour
{
	public bool bIsGui;
	public bool _1_6Km = false;
	public bool _10Km = false;
	public float kiloMeter;
	public float tractorMove;
	private GameObject playerObj;
	public static Camera targetCamera;
	
	private Transform attachObject;
	
	private string attachObjectName = "PauseButton";
	public Vector2 objectOffset = new Vector2(-2.9f,-0.08f);
	private Vector3 attachObjectPos = new Vector3(0,0,0);
	
	private int guiFontSize = 42;

	private bool paused = false;
	private int fontSize;
	private Vector4 guiPos = new Vector4();
	public float multiply = 1;

	private string milestone_1_6_ObjectName = "Player";
	private string milestone_10_ObjectName = "Player";
	
	private string milestone_1_6_FunctionName = "milestone_1_6";
	private string milestone_10_FunctionName = "milestone_10";

	private GameObject milestone_1_6_gameObject;
	private GameObject milestone_10_gameObject;

	public static bool isGui = true;
	public static string targetCameraName = "Camera";
	public static Vector3 prevPos = new Vector3();

	void Awake() {
		paused = false;
		isGui = true;
		playerObj = GameObject.Find("Player");
		// Reading transform or camera from a GameObject that Find did not find raises an
		// exception, so PauseButton and Camera must exist when Awake runs.
		attachObject = GameObject.Find(attachObjectName).transform;
		targetCamera = GameObject.Find(targetCameraName).camera;
		milestone_1_6_gameObject = GameObject.Find(milestone_1_6_ObjectName);
		milestone_10_gameObject = GameObject.Find(milestone_10_ObjectName);
		fontSize = Screen.width / guiFontSize;
		guiPos = new Vector4(Screen.width * 0.5f - Screen.width / 5f / 2f, Screen.height * 0.9f, Screen.width / 5f,  Screen.width / 20f);
		Loading();
		// The sample point is seeded here so that the first getMove counts only movement made
		// after Awake.
		prevPos = rigidbody.position;
		// The anchor's screen position is read once after one second and is not updated
		// afterwards.
		Invoke("getObjPos", 1.0f);
		InvokeRepeating("getMove",0.4f,1.0f);
		InvokeRepeating("isTutorialWin",0f,0.1f);
	}


	void getObjPos()
	{
		attachObjectPos = getAttachedObjectPos(attachObject);
	}

	/// <summary>
	/// Looks the camera up by name on every call and returns the object's world position projected
	/// to screen pixels, with y counted from the bottom; a null transform gives (0,0,0), so callers
	/// flip y as Screen.height minus y.
	/// </summary>
	public static Vector3 getAttachedObjectPos(Transform tObject)
	{
		Vector3 attachObjectPos = new Vector3(0,0,0);
		targetCamera = GameObject.Find(targetCameraName).camera;

		if(tObject != null) {
			attachObjectPos = targetCamera.WorldToScreenPoint(tObject.transform.position);
		} else {
			return attachObjectPos;
		}

		return attachObjectPos;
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
		PlayerPrefs.SetFloat("tractorMove", tractorMove);
		SetPlayerPerfBool("_1_6Km", _1_6Km);
		SetPlayerPerfBool("_10Km", _10Km);
		PlayerPrefs.Save();	
		Debug.Log("***Save..");
		// The shown distance is sent times 10 as a whole number; 1.6, for example, becomes 16.
		playerObj.SendMessage("addDistLeaderBoard", (long) (kiloMeter * 10), SendMessageOptions.DontRequireReceiver);

	}
	
	void Loading()
	{
		tractorMove = PlayerPrefs.GetFloat("tractorMove");
		_1_6Km = GetPlayerPerfBool("_1_6Km");
		_10Km = GetPlayerPerfBool("_10Km");
	}
	
	void OnDestroy() {
		// getMove runs first, so movement since the last tick is added before the values are
		// saved.
		getMove();
		Saving();
		Debug.Log("***Destroy save tractor move..");
		CancelInvoke();
	}

	void OnApplicationQuit() {
		getMove();
		Saving();
		Debug.Log("***Quit save tractor move..");
		CancelInvoke();
	}

	void OnApplicationFocus(bool focusStatus) {
		Debug.Log("***Focus save tractor move..");
		paused = focusStatus;
		// Each focus change adds pending movement and saves, as the pause handler below does too.
		getMove();
		Saving();
	}
	
	void OnApplicationPause(bool pauseStatus) {
		Debug.Log("***Pause save tractor move..");
		paused = pauseStatus;
		getMove();
		Saving();
	}

    void OnGUI() {
		// The static isGui is cleared here while bIsGui is off, and set by isTutorialWin, hideDisplay
		// and the milestone windows; the other HUD scripts read it.
		isGui = isGui && bIsGui;
		
		// A missing anchor also clears the shared flag, which hides the other HUD labels as well.
		if(!isGui || attachObject == null)
		{
			isGui = false;
			return;
		}
		GUI.skin.label.fontSize = fontSize;
		GUI.skin.button.fontSize = fontSize;
			
		GUI.contentColor = Color.black;
		GUI.Label (new Rect((attachObjectPos.x + Screen.width * objectOffset.x / 100.0f) + 1,
			                (Screen.height - (attachObjectPos.y + Screen.height * objectOffset.y + 1)),
			                guiPos.z,
							guiPos.w),
			           "Dist: " + kiloMeter + " km");

		GUI.contentColor = Color.white;
		GUI.Label (new Rect((attachObjectPos.x + Screen.width * objectOffset.x / 100.0f),
			                (Screen.height - (attachObjectPos.y + Screen.height * objectOffset.y)),
			                guiPos.z,
							guiPos.w),
			           "Dist: " + kiloMeter + " km");

		if(testGui.toolbarInt == 1) {
			testGui.toolbarInt = 0;
			// Puts prevPos 2128 units back, so the next getMove adds 2128 times multiply at once.
			prevPos = rigidbody.position;
			prevPos.x = rigidbody.position.x - 2128f;
			tractorMove = 0.0f;
			_1_6Km = false;
			getMove();
		}
		
		if(testGui.toolbarInt == 2) {
			testGui.toolbarInt = 0;
			prevPos = rigidbody.position;
			// At multiply 1, 13300 units shows as 10, since Round(13300 / 133) = 100 and 100 / 10
			// = 10; 2128 likewise gives 1.6.
			prevPos.x = rigidbody.position.x - 13300f;
			tractorMove = 0.0f;
			_10Km = false;
			getMove();
		}

    }

	/// <summary>
	/// While TutorialWindow exists the HUD is off, and it comes back on only when IngameGui exists;
	/// with neither present the flag stays as it is.
	/// </summary>
	void isTutorialWin()
	{
		if(GameObject.Find("TutorialWindow")) {
			isGui = false;
		} else if(GameObject.Find("IngameGui")) {
			isGui = true;
		}
	}

	void getMove()
	{
		// Only the straight line between samples one tick apart is counted, so a curved path
		// between two ticks adds its chord.
		tractorMove += Mathf.Abs(multiply * Vector3.Distance(rigidbody.position, prevPos));
		prevPos = rigidbody.position;
		// Dividing by 133, rounding and then dividing by 10 gives one decimal place; a tractorMove
		// of 2128, for example, gives Round(16) = 16 and then 1.6.
		kiloMeter = Mathf.Round(tractorMove / 133);
		kiloMeter = kiloMeter / 10;
		
		// The 10 check runs before the 1.6 check, so a jump past both, as with test button 2 while
		// _1_6Km is unset, sends the 10 milestone first; the flags reach disk only at the next
		// Saving.
		if(kiloMeter >= 10 && !_10Km) {
			Debug.Log("_10Km Event");
			// Both milestone targets are found by the name Player in Awake, so this message and
			// the next one go to the same object.
			milestone_10_gameObject.gameObject.SendMessage(milestone_10_FunctionName, gameObject, SendMessageOptions.DontRequireReceiver);
			playerObj.SendMessage("add10KmMilestone", SendMessageOptions.DontRequireReceiver);
			_10Km = true;
		}

		if(kiloMeter >= 1.6f && !_1_6Km) {
			Debug.Log("_1_6Km Event");
			milestone_1_6_gameObject.gameObject.SendMessage(milestone_1_6_FunctionName, gameObject, SendMessageOptions.DontRequireReceiver);
			playerObj.SendMessage("addFirstMilestone", SendMessageOptions.DontRequireReceiver);
			_1_6Km = true;
			GameObject player = GameObject.Find("Player");
			if(player)
			{
				GameMain gamemain = player.GetComponent<GameMain>();
				if(gamemain)
				{
				}
			}
		}	
	}

	/// <summary>
	/// The multiplier stays in force until another of these calls and is not written to
	/// PlayerPrefs.
	/// </summary>
	public void extraDistance2x() {
		multiply = 2F;
		FlurryAndroid.logEvent("powerup_2x_distance", false);
	}

	public void extraDistance3x() {
		multiply = 3F;
		FlurryAndroid.logEvent("powerup_3x_distance", false);
	}

	public void extraDistance5x() {
		multiply = 5F;
		FlurryAndroid.logEvent("powerup_5x_distance", false);
	}
}
