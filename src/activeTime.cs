/*
 * Counts seconds of activity, keeps the count in PlayerPrefs and draws it as a label near the
 * kmLabel object. Start loads the saved count and flags, then ActiveTime adds one each second
 * while the static isAktiveTime is set, and highSpeed clears that flag after the car stands still.
 * OnGUI formats the count, sends the 600- and 3600-second milestone messages to Player once each,
 * and handles test toolbar buttons 3 and 4. On destroy or quit, Saving writes the count and flags
 * and sends the count as a leaderboard value.
 */
using UnityEngine;

public class activeTime : MonoBehaviour
{
	private int guiFontSize = 65;
	private float playerActiveTime;
	private int fontSize;
	private Vector4 guiPos = new Vector4();
	private Vector3 attachObjectPos = new Vector3(0,0,0);
	private Vector2 objectOffset = new Vector2(-6f,-0.055f);
	public static bool isGui = true;
	public static bool isAktiveTime = true;
	public static bool _10p;
	public static bool _1h;
	private int ora;
	private int perc;
	private int mp;
	
	private Transform attachObject;
	
	void Awake() {
		// Font and label box scale with screen width; at 1300 px wide, for example, fontSize is 20
		// and the box is 520 by 65.
		fontSize = Screen.width / guiFontSize;
		guiPos = new Vector4(Screen.width * 0.5f - Screen.width / 5f / 2f, Screen.height * 0.9f, Screen.width / 2.5f, Screen.width / 20f);
	}
	
	// Use this for initialization
	void Start ()
	{
		Loading();
		// The first tick comes after 0.5 s and then one each second, so the count is in seconds
		// only at that tick rate.
		InvokeRepeating("ActiveTime",0.5f,1.0f);
	}
	
	void Saving()
	{
		PlayerPrefs.SetFloat("playerActiveTime", playerActiveTime);
		PlayerPrefs.SetInt("_10p", (_10p) ? 1 : 0);
		PlayerPrefs.SetInt("_1h", (_1h) ? 1 : 0);
		if(GameObject.Find("Player")) {
			// The cast drops the fraction, and DontRequireReceiver keeps the call from raising an
			// error when nothing on Player handles it.
			GameObject.Find("Player").SendMessage("addActivityTimeLeaderBoard", (long) playerActiveTime, SendMessageOptions.DontRequireReceiver);
		}
		
		PlayerPrefs.Save();
	}
	
	void Loading()
	{
		// Absent keys leave the count at 0 and the static flags at whatever they already hold.
		if (PlayerPrefs.HasKey("playerActiveTime")) {
			playerActiveTime = PlayerPrefs.GetFloat("playerActiveTime");
		}
		
		if (PlayerPrefs.HasKey("_10p")) {
			_10p = (PlayerPrefs.GetInt("_10p") == 1) ? true : false;
		}

		if (PlayerPrefs.HasKey("_1h")) {
			_1h = (PlayerPrefs.GetInt("_1h") == 1) ? true : false;
		}
	}
	
	void OnDestroy() {
		Saving();
		CancelInvoke();
	}
	
	void OnApplicationQuit() {
		Saving();
		CancelInvoke();
	}
	
	void OnGUI()
	{
		// The shared switch is copied each frame, so this label hides whenever moveDisplay's HUD
		// is off.
		isGui = moveDisplay.isGui;
		string oraTmp = string.Empty;
		string percTmp = string.Empty;
		string mpTmp = string.Empty;
		if(!isGui)
			return;
		
		if(GameObject.Find("kmLabel")) {
			attachObject = GameObject.Find("kmLabel").transform;
			attachObjectPos = moveDisplay.getAttachedObjectPos(attachObject);
		
			// The seconds are split up; 3725, for example, gives ora 1, perc 2 and mp 5, shown as
			// Active: 01:02:05 once each single digit gets its leading 0.
			ora = (int) (playerActiveTime / 3600);
			perc = (int) ((playerActiveTime - (ora * 3600)) / 60);
			mp = (int) (playerActiveTime - ((ora * 3600) + (perc * 60)));
		
			if (ora < 10)
				oraTmp = "0";
			if (perc < 10)
				percTmp = "0";
			if (mp < 10)
				mpTmp = "0";
			
		
			GUI.skin.label.fontSize = fontSize;
			GUI.skin.button.fontSize = fontSize;
			
			// The black copy is drawn first and the white one 1 pixel right and 1 pixel up, so the
			// text gets a dark outline.
			GUI.contentColor = Color.black;
			GUI.Label (new Rect((attachObjectPos.x + Screen.width * objectOffset.x / 100.0f),
				                (Screen.height - (attachObjectPos.y + Screen.height * objectOffset.y)),
				                guiPos.z,
								guiPos.w),
				           "Active: " + oraTmp + ora + ":" + percTmp + perc + ":" + mpTmp + mp);

			GUI.contentColor = Color.white;
			GUI.Label (new Rect((attachObjectPos.x + Screen.width * objectOffset.x / 100.0f) + 1,
				                (Screen.height - (attachObjectPos.y + Screen.height * objectOffset.y + 1)),
				                guiPos.z,
								guiPos.w),
				           "Active: " + oraTmp + ora + ":" + percTmp + perc + ":" + mpTmp + mp);		
		}
		
 		// These checks run even without kmLabel, but only while the HUD is shown, because the
 		// early return skips them; setting the flag before messaging stops a repeat on later
 		// frames.
 		if(playerActiveTime >= 10 * 60 && !_10p) {
			_10p = true;
			if(GameObject.Find("Player")) {
				GameObject.Find("Player").SendMessage("milestone_10p", gameObject, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Player").SendMessage("add10pMilestone", gameObject, SendMessageOptions.DontRequireReceiver);
			}
	
		}
		
		if(playerActiveTime >= 3600 && !_1h) {
			_1h = true;
			if(GameObject.Find("Player")) {
				GameObject.Find("Player").SendMessage("milestone_1h", gameObject, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Player").SendMessage("add1hMilestone", gameObject, SendMessageOptions.DontRequireReceiver);
			}
			
		}

		// Each test button sets the count 5 short of a threshold and clears that flag, so the
		// milestone fires again after about 5 ticks; resetting toolbarInt makes each press act
		// only once.
		if(testGui.toolbarInt == 3)
		{
			testGui.toolbarInt = 0;
			playerActiveTime = 595;
			_10p = false;
		}

		if(testGui.toolbarInt == 4)
		{
			testGui.toolbarInt = 0;
			playerActiveTime = 3595;
			_1h = false;
		}
	} 

	void ActiveTime()
	{
		// While the flag is cleared the ticks still run but add nothing.
		if(!isAktiveTime)
			return;
	
		playerActiveTime += 1.0f;
	}
	
	/// <summary>
	/// These add 300, 600 or 1500 at once; the next OnGUI sees the new total and can fire both
	/// milestones in the same frame.
	/// </summary>
	public void farmingTime5() {
		playerActiveTime += 300f;
	}

	public void farmingTime10() {
		playerActiveTime += 600f;
	}
	
	public void farmingTime25() {
		playerActiveTime += 1500f;
	}
	
}
