/*
 * Receives messages that the HUD scripts send by name to the Player object, and writes a debug log
 * line for most milestone and leaderboard calls. refreshGPL reads six saved flags and replays the
 * matching milestone call for each one that is set. The PlayerPrefs helpers store a bool as an
 * int, 1 for true and 0 for false.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour
{
	bool mWaitingForAuth = false;
	string mStatusText = "Ready.";
	GameObject AchievButton;
	GameObject LeaderButton;

	// Use this for initialization
	void Start ()
	{
	}
	
	void OnDestroy() {
		CancelInvoke();
		// PlayerPrefs.Save writes any pending preference changes to disk before the object goes.
		PlayerPrefs.Save();
	}
	
	void OnApplicationQuit() {
		CancelInvoke();
	}
	
	/// <summary>
	/// A missing key is first created as 0, so an unknown key reads as false and is then stored;
	/// any nonzero value reads as true.
	/// </summary>
	bool GetPlayerPerfBool(string key) {
		if (!PlayerPrefs.HasKey(key)) {
			PlayerPrefs.SetInt(key, 0);
		}
		
		return (PlayerPrefs.GetInt(key) == 0) ? false : true;
	}
	
	void SetPlayerPerfBool(string key, bool val) {
		PlayerPrefs.SetInt(key, (val) ? 1 : 0);
	}
	
	void checkSocNet() {
	}
	
	void refreshGPL() {
		bool _1_6Km = GetPlayerPerfBool("_1_6Km");
		bool _10Km = GetPlayerPerfBool("_10Km");
		bool _10p = GetPlayerPerfBool("_10p");
		bool _1h = GetPlayerPerfBool("_1h");
		bool _60Kmh = GetPlayerPerfBool("_60Kmh");
		bool _100Kmh = GetPlayerPerfBool("_100Kmh");
		
		if (_1_6Km) {
			addFirstMilestone();
		}
		if (_10Km) {
			add10KmMilestone();
		}
		if (_10p) {
			add10pMilestone();
		}
		if (_1h) {
			add1hMilestone();
		}
		if (_60Kmh) {
			add60KmhMilestone();
		}
		if (_100Kmh) {
			add100KmhMilestone();
		}
	}
	
	void logGPL() {
	}
	
	void addFirstMilestone() {
		Debug.Log("**** first milestone hívás 1_6");
	}
	
	void add10KmMilestone() {
		Debug.Log("**** 10Km milestone hívás");
	}
	
	void add100KmhMilestone() {
	}
	
	void add60KmhMilestone() {
		Debug.Log("**** milestone hívás 60Kmh");
	}
	
	void add10pMilestone() {
		Debug.Log("**** milestone hívás 10p");
	}

	void add1hMilestone() {
		Debug.Log("**** milestone hívás 1h");
	}
	
	void showLeader() {
	}

	void showAchiev() {
	}
	
	/// <summary>
	/// The value passed in is not used; only the log line records the call.
	/// </summary>
	void addDistLeaderBoard(long distance) {
		Debug.Log("****Distance leaderboard hivás");
	}
	
	void addActivityTimeLeaderBoard(long activityTime) {
		Debug.Log("**** ActivityTime leaderboard hivás");
	}
	
	void addMaximumSpeedLeaderBoard(long maximumSpeed) {
		Debug.Log("**** MaxSpeed leaderboard hivás");
	}
}
