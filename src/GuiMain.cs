/*
 * Runs the game's menus and in-game HUD from OnGUI, choosing the screen from gMain.GameState on
 * every GUI event. Navigation keeps a small stack in stateManager, with stateIndex as its top:
 * menu handlers push a state and switch GameState to it, while Back, Escape and the finish screen
 * pop entries. In state 1 the code polls until the in-game GUI scene is present and binds its
 * windows once in ContinueInit. After that, each pass updates the timer and task labels, turns the
 * fuel needle and drains fuel once per elapsed second. Powerups raise the car's MaxEngineRPM, and
 * LateUpdate restores the saved value when their timer runs out.
 */
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuiMain : MonoBehaviour
{
	/// <summary>
	/// Seconds the free refill in ShowFuelOpsWindow takes to reach 100%; progress is
	/// refuelElapsedTime divided by this value.
	/// </summary>
	public float refuelTime = 80f;

	/// <summary>
	/// Engine RPM saved when a powerup starts while no other is active. LateUpdate writes it back,
	/// rounded, once poweruptimer drops below zero.
	/// </summary>
	public float MaxEngineRPMTemp;

	/// <summary>
	/// Seconds left on the running powerup. A value above zero means a boost is active, and each
	/// new powerup replaces the remaining time instead of adding to it.
	/// </summary>
	public float poweruptimer;

	/// <summary>
	/// Milestone pop-ups are created from prefabs in Awake and kept across scene loads. Each stays
	/// hidden until its milestone_ method shows it.
	/// </summary>
	private GameObject winMilestone_1_6;

	private GameObject winMilestone_10;

	private GameObject winMilestone_60Kmh;

	private GameObject winMilestone_100Kmh;

	private GameObject winMilestone_10p;

	private GameObject winMilestone_1h;

	/// <summary>
	/// Prefab names under Resources/Prefabs that Awake loads. Because they are serialized, values
	/// set on the component in the scene override these defaults.
	/// </summary>
	[SerializeField]
	private string winMilestone_1_6_ObjectName = "Milestone_1_6";

	[SerializeField]
	private string winMilestone_10_ObjectName = "Milestone_10";

	[SerializeField]
	private string winMilestone_60Kmh_ObjectName = "Milestone_60Kmh";

	[SerializeField]
	private string winMilestone_100Kmh_ObjectName = "Milestone_100Kmh";

	[SerializeField]
	private string winMilestone_10p_ObjectName = "Milestone_10p";

	[SerializeField]
	private string winMilestone_1h_ObjectName = "Milestone_1h";

	/// <summary>
	/// Limits the interstitial request at 30% refill progress to once per refill. It is cleared
	/// when the refill window opens and when the refill completes.
	/// </summary>
	public bool bFIntersitialShowed;

	/// <summary>
	/// The in-game window fields are filled by ContinueInit from the LevelPanelHelper on the main
	/// camera after each level load. They are null before the first load, hence the null checks
	/// before use.
	/// </summary>
	public GameObject mPauseWindow;

	public GameObject mRestartWindow;

	public GameObject mAssignmentWindow;

	public GameObject mTutorialWindow;

	public GameObject mFuelNeedWindow;

	public GameObject mFuelBuyWindow;

	public GameObject mFinishWindow;

	public GameObject mRestartLevelCargoLost;

	/// <summary>
	/// Seconds the current free refill has run. It grows only on Repaint events in
	/// ShowFuelOpsWindow and restarts from 0 whenever ShowMoreFuelMessageWindow opens the window.
	/// </summary>
	public float refuelElapsedTime;

	/// <summary>
	/// True while the garage's not-enough-coins message is open; PrevCar and NextCar ignore input
	/// until a handler closes it.
	/// </summary>
	public bool bGarageMessageWinOpened;

	public float MusicValue = 20f;

	public float FxValue = 80f;

	public bool bFuelIntersitialShowed;

	private bool HqTerrain = true;

	private bool OldHqTerrain = true;

	public bool bInitialStart;

	private GameMain gMain;

	private GameObject MainCamera;

	private GameObject GarageCam;

	private GameObject MiniCam;

	private GameObject Background;

	private bool bPracticeSelected = true;

	private GUIText guiTxt;

	private float offsetw;

	private float offseth;

	/// <summary>
	/// Garage selection index, kept in 0..5 by PrevCar and NextCar. It is copied to
	/// gMain.SelectedCar when a level starts and reported in analytics as Traktor{currentCar + 1}.
	/// </summary>
	private int currentCar;

	/// <summary>
	/// Garage camera position taken in Start; LateUpdate keeps its y and z and eases only x toward
	/// CameraOffset.
	/// </summary>
	public Vector3 CurrentCameraPos;

	/// <summary>
	/// Rate of the camera easing in LateUpdate: each frame the lerp covers OffsetDamping *
	/// deltaTime of the remaining distance.
	/// </summary>
	public float OffsetDamping;

	/// <summary>
	/// Target x for the garage camera; each step to another car moves it by 20 units.
	/// </summary>
	public float CameraOffset;

	private float MiniCameraOffset;

	private float MiniCamStartPos;

	public float BkOffset;

	/// <summary>
	/// Eased x where the garage camera currently sits, moved toward CameraOffset each LateUpdate.
	/// </summary>
	public float currentOffset;

	public float currentOffsetBk;

	private bool bNotEnoughCoins;

	private bool bShowLevelUnlockMessageWindow;

	private int iCanUnlockLevelNum;

	private bool bSkilfullSelected;

	private bool bHaulageSelected;

	private bool bShowActualCargo;

	private bool bShowAssignment;

	private bool bShowSuccesWindow;

	private bool bShowRestartLevel;

	private bool bShowPauseWindow;

	/// <summary>
	/// When set, GarageMenu hides both car arrows regardless of the index.
	/// </summary>
	private bool bNotEnoughtCoin;

	/// <summary>
	/// HUD labels found by name in ContinueInit and rewritten on every in-game OnGUI pass.
	/// </summary>
	private GameObject Timer;

	private GameObject TaskCounter;

	/// <summary>
	/// Stats of the car at currentCar, refreshed on each garage OnGUI pass; GarageMenu shows them
	/// and GarageBuy compares the balance with their price.
	/// </summary>
	private TraktorAttribute currentTractorAttribute;

	private bool bEnablePrewButton;

	private bool bEnableNextButton = true;

	private bool bShowAllUnlockButton = true;

	/// <summary>
	/// Screen-history stack of GameState values with 10 slots. Slot 0 starts as 2, the state OnGUI
	/// handles with MainMenu, and stateIndex is the top. Pushes write at ++stateIndex and pops
	/// decrement it, so the path can be at most nine screens above the bottom.
	/// </summary>
	public int[] stateManager;

	public int stateIndex;

	/// <summary>
	/// True while the refill window is open. OnGUI then runs ShowFuelOpsWindow and skips the
	/// assignment and tutorial logic.
	/// </summary>
	private bool bShowFuelOopsMessage;

	private bool bShowFuelNotEnoughtCoin;

	private bool bShowedGetFuelButNotBuyedCoin;

	private AudioSource ButtonSound;

	public AudioSource LevelOverSound;

	public AudioSource LevelOverCoin;

	private bool bPlayedSuccesAudio;

	/// <summary>
	/// Last seconds value seen by the GameMode 1 HUD branch; -1 means it has not been seeded. Fuel
	/// drains whenever the new value differs, which is once per elapsed second.
	/// </summary>
	private int Oldsec = -1;

	/// <summary>
	/// Same as Oldsec, for the other HUD branch, which ticks on restSeconds2.
	/// </summary>
	private int Oldsec1 = -1;

	public Vector2 scrollPosition = Vector2.zero;

	public bool bShowTutorialWindow;

	private bool bShowActualCargoWithTutorial;

	/// <summary>
	/// Current alpha of the flashing fuel button, moved 0.1 per LateUpdate between 0 and 1.
	/// </summary>
	private float FuelAlpha = 1f;

	private GameObject fuelButton;

	public float off3 = 1600f;

	/// <summary>
	/// Flash direction, true while the alpha is rising.
	/// </summary>
	private bool bFuelAlphaUp;

	private int DeviceID;

	private GameObject GuiFps;

	public float speed = 50f;

	/// <summary>
	/// Fuel gauge needle, looked up by name on the first in-game HUD pass that finds it missing.
	/// </summary>
	private GameObject fuelmutato;

	private GameObject fuelmutato2;

	/// <summary>
	/// Rotation in degrees already applied to the needle. The needle is turned only by the
	/// difference, so this value must track the needle's real state; it is reset to 0 with each
	/// fresh scene.
	/// </summary>
	private float fuelMutatoAlpha;

	private bool bShowCreditList;

	private GameObject Player;

	/// <summary>
	/// Filtered accelerometer reading carried between calls of LowPassFilterAccelerometer.
	/// </summary>
	private Vector3 lowPassValue = Vector3.zero;

	private float AccelerometerUpdateInterval = 1f / 60f;

	/// <summary>
	/// Blend fraction per call for the accelerometer filter, recomputed by OptionsMenu on every
	/// options pass.
	/// </summary>
	private float LowPassFilterFactor;

	public bool bShowPlayhaven;

	public string[] intro;

	public float off;

	private bool bShowNewUpdate = true;

	public bool bLevelLoaded;

	/// <summary>
	/// Exponential smoothing: each axis moves the fraction LowPassFilterFactor from its last
	/// filtered value toward the raw reading. With factor 0.1, a stored x of 0 and a raw x of 1
	/// give 0.1, then 0.19 on the next call. Mathf.Lerp clamps the factor to 0..1, so 0 freezes the
	/// value and 1 passes the raw reading through.
	/// </summary>
	public Vector3 LowPassFilterAccelerometer()
	{
		lowPassValue.x = Mathf.Lerp(lowPassValue.x, Input.acceleration.x, LowPassFilterFactor);
		lowPassValue.y = Mathf.Lerp(lowPassValue.y, Input.acceleration.y, LowPassFilterFactor);
		lowPassValue.z = Mathf.Lerp(lowPassValue.z, Input.acceleration.z, LowPassFilterFactor);
		return lowPassValue;
	}

	/// <summary>
	/// Builds the screen stack with the main menu at the bottom and finds GameMain on the same
	/// object and the Player. It then creates the six milestone windows and wires their OK buttons.
	/// Player must be found before setMilestoneWin runs, because it becomes the buttons' target.
	/// </summary>
	private void Awake()
	{
		stateManager = new int[10];
		stateManager[0] = 2;
		gMain = GetComponent<GameMain>();
		Player = GameObject.Find("Player");
		// Resources.Load returns null when no prefab has this name, and Instantiate then throws,
		// so the serialized names must match assets under Resources/Prefabs.
		winMilestone_1_6 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + winMilestone_1_6_ObjectName, typeof(GameObject)));
		// Kept alive through Application.LoadLevel, so these references stay valid when the menu
		// and level scenes swap.
		UnityEngine.Object.DontDestroyOnLoad(winMilestone_1_6);
		winMilestone_10 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + winMilestone_10_ObjectName, typeof(GameObject)));
		UnityEngine.Object.DontDestroyOnLoad(winMilestone_10);
		winMilestone_60Kmh = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + winMilestone_60Kmh_ObjectName, typeof(GameObject)));
		UnityEngine.Object.DontDestroyOnLoad(winMilestone_60Kmh);
		winMilestone_100Kmh = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + winMilestone_100Kmh_ObjectName, typeof(GameObject)));
		UnityEngine.Object.DontDestroyOnLoad(winMilestone_100Kmh);
		winMilestone_10p = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + winMilestone_10p_ObjectName, typeof(GameObject)));
		UnityEngine.Object.DontDestroyOnLoad(winMilestone_10p);
		winMilestone_1h = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + winMilestone_1h_ObjectName, typeof(GameObject)));
		UnityEngine.Object.DontDestroyOnLoad(winMilestone_1h);
		setMilestoneWin(winMilestone_1_6, Player, "milestoneEnd1_6");
		setMilestoneWin(winMilestone_10, Player, "milestoneEnd10");
		setMilestoneWin(winMilestone_60Kmh, Player, "milestoneEnd60Kmh");
		setMilestoneWin(winMilestone_100Kmh, Player, "milestoneEnd100Kmh");
		setMilestoneWin(winMilestone_10p, Player, "milestoneEnd10p");
		setMilestoneWin(winMilestone_1h, Player, "milestoneEnd1h");
	}

	/// <summary>
	/// The garage camera's starting x becomes both the eased position and the target. The camera
	/// therefore stays still until a car arrow changes CameraOffset.
	/// </summary>
	private void Start()
	{
		// Without a garage camera, CurrentCameraPos stays at zero and the easing works from x = 0.
		if (gMain.MH.GarageCam)
		{
			CurrentCameraPos = new Vector3(gMain.MH.GarageCam.transform.position.x, gMain.MH.GarageCam.transform.position.y, gMain.MH.GarageCam.transform.position.z);
		}
		currentOffset = CurrentCameraPos.x;
		CameraOffset = CurrentCameraPos.x;
		// MiniCameraOffset is not changed after this, so LateUpdate holds the mini camera's x at
		// its start value.
		MiniCameraOffset = gMain.MH.MiniCam.transform.position.x;
		MiniCamStartPos = gMain.MH.MiniCam.transform.position.x;
		currentCar = 0;
		gMain.SelectedCar = 0;
		Player = GameObject.Find("Player");
		// Signals GameMain that this component has finished Start.
		gMain.bGuiMainAwaked = true;
	}

	/// <summary>
	/// Transform.Find searches only this window's hierarchy, so ButtonOK objects in other windows
	/// are untouched. Every UIButtonMessage on that child is pointed at the Player object with the
	/// given handler name. A window with no ButtonOK child is left unwired but is still hidden.
	/// </summary>
	private void setMilestoneWin(GameObject setWin, GameObject myPlayer, string functionName)
	{
		// Each milestone window's own ButtonOK gets the window's handler.
		Transform transform = setWin.transform.Find("ButtonOK");
		if (transform)
		{
			UIButtonMessage[] components = transform.GetComponents<UIButtonMessage>();
			foreach (UIButtonMessage uIButtonMessage in components)
			{
				uIButtonMessage.target = myPlayer;
				uIButtonMessage.functionName = functionName;
			}
		}
		// Hidden at once, so the window appears only when its milestone_ method activates it.
		setWin.SetActive(false);
	}

	/// <summary>
	/// OnGUI runs once for each GUI event, often several times per frame, so everything below
	/// repeats per event. The switch maps GameState to that screen's updater. States 7 and 8, and
	/// any value without a case, draw nothing.
	/// </summary>
	private void OnGUI()
	{
		switch (gMain.GameState)
		{
		case 0:
			// Refreshes the car stats before GarageMenu writes them into the labels.
			UpdateCurrentTraktorAttribute();
			GarageMenu();
			break;
		case 2:
			MainMenu();
			break;
		case 3:
			OptionsMenu();
			break;
		case 4:
			CoinshopMenu();
			break;
		case 5:
			PlayScreenDefault();
			PlayScreenMain();
			break;
		case 6:
			// bShowAllUnlockButton turns false once haulage level index 14, the fifteenth level,
			// is unlocked.
			if (gMain.LevelHaulage[14].isUnlocked())
			{
				bShowAllUnlockButton = false;
			}
			else
			{
				bShowAllUnlockButton = true;
			}
			PlayScreenDefault();
			PlayScreenLevelSelector();
			break;
		case 7:
			break;
		case 8:
			break;
		// In-game state. Until ContinueInit sets gMain.bLevelLoaded, each pass only checks whether
		// the in-game GUI scene has arrived.
		case 1:
			if (!gMain.bLevelLoaded)
			{
				CheckGuiLoaded();
			}
			else
			{
				// While gMain.bRestartLevel holds, each pass shows the cargo-lost window and makes
				// an interstitial request; RestartLevelButton clears the flag.
				if (gMain.bRestartLevel)
				{
					if (mRestartLevelCargoLost)
					{
						mRestartLevelCargoLost.SetActive(true);
					}
					gMain.ShowAdmobIntersitial("LostCargoScreenReq");
				}
				// A finished turn shows the next assignment, as the level start does.
				if (gMain.levelStart || gMain.bShowTurnFinishedWindow)
				{
					gMain.levelStart = false;
					gMain.bShowTurnFinishedWindow = false;
					showHelp();
				}
				// bLevelFinished is consumed here: the timer stops and bShowSuccesWindow carries
				// the state forward. bPlayedSuccesAudio limits the two sounds to one play until
				// FinishWindowOK resets it.
				if (gMain.bLevelFinished)
				{
					gMain.bEnableTimer = false;
					bShowSuccesWindow = true;
					gMain.bLevelFinished = false;
					if (!bPlayedSuccesAudio)
					{
						bPlayedSuccesAudio = true;
						LevelOverSound.PlayOneShot(LevelOverSound.clip);
						LevelOverCoin.PlayOneShot(LevelOverCoin.clip);
					}
				}
				// The finish window waits while the fuel-empty state is active, and its labels are
				// rebuilt on every pass.
				if (bShowSuccesWindow && !gMain.bShowFuelEmpty)
				{
					if (mFinishWindow)
					{
						mFinishWindow.SetActive(true);
					}
					ShowSuccesWindow();
				}
				// This only opens the pause window; PauseButoonCancel hides it and clears the
				// flag.
				if (mPauseWindow && bShowPauseWindow)
				{
					mPauseWindow.SetActive(bShowPauseWindow);
				}
				if (bShowFuelOopsMessage)
				{
					ShowFuelOpsWindow();
				}
				// The fuel-empty state shows the need window; ShowMoreFuelMessageWindow later
				// swaps it for the buy window.
				if (gMain.bShowFuelEmpty && mFuelNeedWindow)
				{
					mFuelNeedWindow.SetActive(true);
				}
			}
			// The HUD is updated only while GameMain reports the in-game menu as active.
			if (gMain.bIngameMenuActive)
			{
				if (fuelmutato == null)
				{
					fuelmutato = GameObject.Find("fuelMutato");
				}
				// GameMode 1 shows turns and a countdown from restSeconds. The other branch shows
				// coins and uses restSeconds2 only to detect whole-second ticks.
				if (gMain.GameMode == 1)
				{
					// The task counter shows finished and maximum turns, e.g. 2 of 5 gives "2/5".
					int finishedTurn = gMain.LevelHaulage[gMain.CurrentHaulageLevel].FinishedTurn;
					int maxTurn = gMain.LevelHaulage[gMain.CurrentHaulageLevel].MaxTurn;
					string text = $"{finishedTurn}/{maxTurn}";
					UILabel component = TaskCounter.GetComponent<UILabel>();
					component.text = text;
					// Timer text is hours:minutes:seconds built from whole seconds rounded up, e.g.
					// 7200 s gives 02:00:00.
					int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds);
					// A second example: 3725 s gives 1 h, 2 min, 5 s, shown as 01:02:05. Hours
					// wrap at 24.
					int seconds = totalSeconds % 60;
					int minutes = totalSeconds / 60 % 60;
					int hours = totalSeconds / 60 / 60 % 24;
					string timeText = $"{hours:00}:{minutes:00}:{seconds:00}";
					UILabel timerLabel = Timer.GetComponent<UILabel>();
					timerLabel.text = timeText;
					// Seeded on the first pass so that no fuel is taken before a real tick.
					if (Oldsec == -1)
					{
						Oldsec = seconds;
					}
					if (!gMain.bUnlimitedFuel)
					{
						if (fuelmutato)
						{
							TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
							// The needle covers 240 degrees: angle = 120 - fuel * 240 / max. A
							// full tank gives -120, an empty tank 120 and half a tank 0, the
							// needle's rotation as placed in the scene. With max 100 and fuel 25:
							// 120 - 25 * 2.4 = 60.
							float degreesPerUnit = 240f / traktorAttribute.iMaxFuel;
							float needleAngle = 120f - traktorAttribute.iCurrentFuel * degreesPerUnit;
							// Rotate adds to the current rotation, so only the change since the
							// last applied angle is turned.
							if (fuelMutatoAlpha != needleAngle)
							{
								float angle = needleAngle - fuelMutatoAlpha;
								fuelmutato.transform.Rotate(0f, 0f, angle);
								fuelMutatoAlpha = needleAngle;
							}
							// Per-minute consumption is turned into per-second consumption; e.g.
							// 30 per minute drains 0.5 per tick. The gas-pressed rate replaces it
							// while the gas is held.
							float fuelPerSecond = traktorAttribute.ifogy_alap_per_perc / 60f;
							if (gMain.bGasPressed)
							{
								fuelPerSecond = traktorAttribute.ifogy_gaz_per_perc / 60f;
							}
							// Fuel drains only when the seconds value changes, so the rate is per
							// elapsed second however many frames or GUI events pass. Each pass can
							// see only one change, so a jump of several seconds between passes
							// drains a single tick.
							if (Oldsec != seconds)
							{
								gMain.Traktors[gMain.SelectedCar].iCurrentFuel -= fuelPerSecond;
								// At or below zero, the tank is clamped to 0, the tractor stops
								// and the fuel-empty flow starts.
								if (gMain.Traktors[gMain.SelectedCar].iCurrentFuel <= 0f)
								{
									gMain.Traktors[gMain.SelectedCar].iCurrentFuel = 0f;
									gMain.StopTractor();
									showFuelEmptyMessage();
								}
							}
						}
					}
					else if (fuelmutato)
					{
						// With unlimited fuel the needle is held at the full position: 120 - max *
						// 240 / max = -120.
						TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
						float degreesPerUnit = 240f / traktorAttribute.iMaxFuel;
						float needleAngle = 120f - traktorAttribute.iMaxFuel * degreesPerUnit;
						if (fuelMutatoAlpha != needleAngle)
						{
							float angle = needleAngle - fuelMutatoAlpha;
							fuelmutato.transform.Rotate(0f, 0f, angle);
							fuelMutatoAlpha = needleAngle;
						}
					}
					// Remembers this second for the next pass's tick test.
					Oldsec = seconds;
				}
				else
				{
					// In the other mode, the Time label shows the coin balance, formatted as in
					// the menus.
					UILabel timerLabel = Timer.GetComponent<UILabel>();
					timerLabel.text = $"Coins: {gMain.CoinNum:0,0}";
					// restSeconds2 is read only to find second boundaries for draining fuel.
					int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds2);
					int seconds = totalSeconds % 60;
					if (Oldsec1 == -1)
					{
						Oldsec1 = seconds;
					}
					if (!gMain.bUnlimitedFuel)
					{
						if (fuelmutato)
						{
							TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
							float degreesPerUnit = 240f / traktorAttribute.iMaxFuel;
							float needleAngle = 120f - traktorAttribute.iCurrentFuel * degreesPerUnit;
							if (fuelMutatoAlpha != needleAngle)
							{
								float angle = needleAngle - fuelMutatoAlpha;
								fuelmutato.transform.Rotate(0f, 0f, angle);
								fuelMutatoAlpha = needleAngle;
							}
							float fuelPerSecond = traktorAttribute.ifogy_alap_per_perc / 60f;
							if (gMain.bGasPressed)
							{
								fuelPerSecond = traktorAttribute.ifogy_gaz_per_perc / 60f;
							}
							if (Oldsec1 != seconds)
							{
								gMain.Traktors[gMain.SelectedCar].iCurrentFuel -= fuelPerSecond;
								if (gMain.Traktors[gMain.SelectedCar].iCurrentFuel <= 0f)
								{
									gMain.Traktors[gMain.SelectedCar].iCurrentFuel = 0f;
									gMain.StopTractor();
									showFuelEmptyMessage();
								}
							}
						}
					}
					else if (fuelmutato)
					{
						TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
						float degreesPerUnit = 240f / traktorAttribute.iMaxFuel;
						float needleAngle = 120f - traktorAttribute.iMaxFuel * degreesPerUnit;
						if (fuelMutatoAlpha != needleAngle)
						{
							float angle = needleAngle - fuelMutatoAlpha;
							fuelmutato.transform.Rotate(0f, 0f, angle);
							fuelMutatoAlpha = needleAngle;
						}
					}
					Oldsec1 = seconds;
				}
			}
			// Assignment and tutorial windows run only in GameMode 1, and only when neither fuel
			// window is up.
			if (gMain.GameMode == 1 && !gMain.bShowFuelEmpty && !bShowFuelOopsMessage)
			{
				if (bShowAssignment)
				{
					gMain.ShowIngameMenu(false);
					if (mAssignmentWindow)
					{
						mAssignmentWindow.SetActive(true);
					}
					ShowAssigmentWindow();
				}
				// A tutorial page shows while tutorialPage differs from oldTutorialPage.
				// TutorialOk makes the two equal, which hides the window on the next pass until
				// tutorialPage changes again.
				if (bShowTutorialWindow && gMain.bShowHelpScreen)
				{
					if (gMain.oldTutorialPage != gMain.tutorialPage)
					{
						if (mTutorialWindow)
						{
							mTutorialWindow.SetActive(true);
							gMain.ShowIngameMenu(false);
							ShowTutorialWindow(gMain.tutorialPage);
						}
					}
					else if (mTutorialWindow)
					{
						mTutorialWindow.SetActive(false);
					}
				}
				else if (mTutorialWindow)
				{
					mTutorialWindow.SetActive(false);
				}
			}
			break;
		}
	}

	public void extraSpeed10()
	{
		if (poweruptimer <= 0f)
		{
			MaxEngineRPMTemp = gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM;
		}
		// The timer is replaced, not extended: this boost taken with 20 s left runs 300 s from
		// now.
		poweruptimer = 300f;
		// The boost scales MaxEngineRPM by 11/10, a 10% increase. The pre-boost value is saved so
		// LateUpdate can restore it; a boost taken while another runs keeps the value saved first.
		gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM = gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM / 10f * 11f;
	}

	/// <summary>
	/// Boosts MaxEngineRPM to 145/100 of its current value for 120 seconds, e.g. 3000 becomes 4350.
	/// Taken during another boost, it scales the already raised value: 3000 * 1.1 = 3300, then
	/// 4785. The restore still goes back to 3000.
	/// </summary>
	public void extraSpeed25()
	{
		if (poweruptimer <= 0f)
		{
			MaxEngineRPMTemp = gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM;
		}
		poweruptimer = 120f;
		gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM = gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM / 100f * 145f;
	}

	/// <summary>
	/// Boosts MaxEngineRPM to 17/10 of its current value, e.g. 3000 becomes 5100, with a 30 second
	/// timer. Taken during a longer boost, it cuts the remaining time to 30 s.
	/// </summary>
	public void extraSpeed50()
	{
		if (poweruptimer <= 0f)
		{
			MaxEngineRPMTemp = gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM;
		}
		poweruptimer = 30f;
		gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM = gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM / 10f * 17f;
	}

	/// <summary>
	/// Refills the selected car through resetFuelParams without touching any fuel window.
	/// </summary>
	public void instantRefuell()
	{
		gMain.Traktors[gMain.SelectedCar].resetFuelParams();
	}

	public void showGetFuel()
	{
		ShowMoreFuelMessageWindow();
	}

	public void ButtonHelp()
	{
		showHelp();
	}

	/// <summary>
	/// Opens the assignment window, but only in GameMode 1 and not while the tank is empty. The
	/// window is activated before GameObject.Find, which returns only active objects, so its
	/// ButtonOk can be found and pointed at this object. Find searches the whole scene and takes
	/// the first object with that name.
	/// </summary>
	public void showHelp()
	{
		if (!gMain.bShowFuelEmpty && gMain.GameMode == 1)
		{
			bShowAssignment = true;
			if (mAssignmentWindow)
			{
				mAssignmentWindow.SetActive(true);
				GameObject button = GameObject.Find("ButtonOk");
				if (button)
				{
					UIButtonMessage[] components = button.GetComponents<UIButtonMessage>();
					foreach (UIButtonMessage uIButtonMessage in components)
					{
						uIButtonMessage.target = base.gameObject;
					}
				}
			}
			gMain.ShowIngameMenu(false);
		}
	}

	/// <summary>
	/// Opens the restart window in the same way: activate it, then point ButtonBack and
	/// ButtonRestart at this object, hide the in-game menu and make an interstitial request.
	/// Nothing happens while the tank is empty.
	/// </summary>
	public void showRestart()
	{
		if (!gMain.bShowFuelEmpty)
		{
			bShowRestartLevel = true;
			if (mRestartWindow)
			{
				mRestartWindow.SetActive(true);
				GameObject button = GameObject.Find("ButtonBack");
				if (button)
				{
					UIButtonMessage[] components = button.GetComponents<UIButtonMessage>();
					foreach (UIButtonMessage uIButtonMessage in components)
					{
						uIButtonMessage.target = base.gameObject;
					}
				}
				button = GameObject.Find("ButtonRestart");
				if (button)
				{
					UIButtonMessage[] components = button.GetComponents<UIButtonMessage>();
					foreach (UIButtonMessage uIButtonMessage in components)
					{
						uIButtonMessage.target = base.gameObject;
					}
				}
			}
			gMain.ShowIngameMenu(false);
			gMain.ShowAdmobIntersitial("RestartScreenReq");
		}
	}

	/// <summary>
	/// Ignored while the tank is empty. Otherwise it opens the pause window, points ButtonCancel
	/// and ButtonMainMenu at this object and hides the in-game menu. It then logs an analytics
	/// event with a time band and makes an interstitial request.
	/// </summary>
	public void showPause()
	{
		if (gMain.bShowFuelEmpty)
		{
			return;
		}
		if (mPauseWindow)
		{
			mPauseWindow.SetActive(true);
			GameObject button = GameObject.Find("ButtonCancel");
			if (button)
			{
				UIButtonMessage[] components = button.GetComponents<UIButtonMessage>();
				foreach (UIButtonMessage uIButtonMessage in components)
				{
					uIButtonMessage.target = base.gameObject;
				}
			}
			button = GameObject.Find("ButtonMainMenu");
			if (button)
			{
				UIButtonMessage[] components = button.GetComponents<UIButtonMessage>();
				foreach (UIButtonMessage uIButtonMessage in components)
				{
					uIButtonMessage.target = base.gameObject;
				}
			}
		}
		bShowPauseWindow = true;
		gMain.ShowIngameMenu(false);
		// Time band for analytics: seconds are grouped by upper bound, in steps of 10 up to 150,
		// then steps of 50 up to 500, with every value above 500 in the last band. For example, 10
		// gives "10 mp", 137 gives "140 mp" and 151 gives "200 mp"; zero or negative values land
		// in the first band. The same scale appears in RestartLevelButton, PauseButoonMainMenu and
		// FinishWindowOK.
		int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds2);
		string timeBand = "";
		if (totalSeconds <= 10)
		{
			timeBand = "10 mp";
		}
		if (totalSeconds > 10 && totalSeconds <= 20)
		{
			timeBand = "20 mp";
		}
		if (totalSeconds > 20 && totalSeconds <= 30)
		{
			timeBand = "30 mp";
		}
		if (totalSeconds > 30 && totalSeconds <= 40)
		{
			timeBand = "40 mp";
		}
		if (totalSeconds > 40 && totalSeconds <= 50)
		{
			timeBand = "50 mp";
		}
		if (totalSeconds > 50 && totalSeconds <= 60)
		{
			timeBand = "60 mp";
		}
		if (totalSeconds > 60 && totalSeconds <= 70)
		{
			timeBand = "70 mp";
		}
		if (totalSeconds > 70 && totalSeconds <= 80)
		{
			timeBand = "80 mp";
		}
		if (totalSeconds > 80 && totalSeconds <= 90)
		{
			timeBand = "90 mp";
		}
		if (totalSeconds > 90 && totalSeconds <= 100)
		{
			timeBand = "100 mp";
		}
		if (totalSeconds > 100 && totalSeconds <= 110)
		{
			timeBand = "110 mp";
		}
		if (totalSeconds > 110 && totalSeconds <= 120)
		{
			timeBand = "120 mp";
		}
		if (totalSeconds > 120 && totalSeconds <= 130)
		{
			timeBand = "130 mp";
		}
		if (totalSeconds > 130 && totalSeconds <= 140)
		{
			timeBand = "140 mp";
		}
		if (totalSeconds > 140 && totalSeconds <= 150)
		{
			timeBand = "150 mp";
		}
		if (totalSeconds > 150 && totalSeconds <= 200)
		{
			timeBand = "200 mp";
		}
		if (totalSeconds > 200 && totalSeconds <= 250)
		{
			timeBand = "250 mp";
		}
		if (totalSeconds > 250 && totalSeconds <= 300)
		{
			timeBand = "300 mp";
		}
		if (totalSeconds > 300 && totalSeconds <= 350)
		{
			timeBand = "350 mp";
		}
		if (totalSeconds > 350 && totalSeconds <= 400)
		{
			timeBand = "400 mp";
		}
		if (totalSeconds > 400 && totalSeconds <= 450)
		{
			timeBand = "450 mp";
		}
		if (totalSeconds > 450 && totalSeconds <= 500)
		{
			timeBand = "500 mp";
		}
		if (totalSeconds > 500)
		{
			timeBand = "500+ mp";
		}
		// GameMode 2 adds the car number to the event; GameMode 1 adds GameMain's hooked_up count
		// instead.
		if (gMain.GameMode == 2)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>
			{
				{ "Elapsed_Time", timeBand }
			};
			string value = $"Traktor{currentCar + 1}";
			parameters.Add("Traktor", value);
			FlurryAndroid.logEvent("practice_pause", parameters, false);
		}
		if (gMain.GameMode == 1)
		{
			Dictionary<string, string> parameters2 = new Dictionary<string, string>
			{
				{ "Elapsed_Time", timeBand },
				{
					"Hooked_up",
					gMain.hooked_up.ToString()
				}
			};
			FlurryAndroid.logEvent("delivery_pause", parameters2, false);
		}
		gMain.ShowAdmobIntersitial("PauseScreenReq");
	}

	/// <summary>
	/// Enters the fuel-empty state: car sound off, the flash restarted at full alpha, timer
	/// stopped, refill button shown, game paused, then gMain.bShowFuelEmpty set. That flag makes
	/// OnGUI show the need window and makes showHelp, showRestart, showPause and milestoneShow back
	/// out. An analytics event records the balance and car.
	/// </summary>
	public void showFuelEmptyMessage()
	{
		gMain.EnableCarSound(false);
		FuelAlpha = 1f;
		gMain.bEnableTimer = false;
		if (fuelButton)
		{
			fuelButton.SetActive(true);
		}
		gMain.PauseGame();
		gMain.bShowFuelEmpty = true;
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		string value = $"Traktor{currentCar + 1}";
		dictionary.Add("Traktor", value);
		FlurryAndroid.logEvent("fuel_out", dictionary, false);
	}

	/// <summary>
	/// Swaps the need window for the buy window. Clearing bShowFuelEmpty and setting
	/// bShowFuelOopsMessage hands control to ShowFuelOpsWindow, and refill progress restarts at 0.
	/// </summary>
	public void ShowMoreFuelMessageWindow()
	{
		bFuelIntersitialShowed = false;
		gMain.bShowFuelEmpty = false;
		bShowFuelOopsMessage = true;
		mFuelNeedWindow.SetActive(false);
		gMain.ShowIngameMenu(false);
		mFuelBuyWindow.SetActive(true);
		refuelElapsedTime = 0f;
	}

	/// <summary>
	/// Moves the garage selection left. At car 0 the index is clamped and the camera target is left
	/// alone, so the camera never moves past the first car. Ignored while the coin message is open.
	/// </summary>
	public void PrevCar()
	{
		if (bGarageMessageWinOpened)
		{
			return;
		}
		currentCar--;
		if (currentCar < 0)
		{
			currentCar = 0;
		}
		else
		{
			CameraOffset += 20f;
		}
		UpdateCurrentTraktorAttribute();
	}

	/// <summary>
	/// Moves the selection right, capped at 5 for six cars. Each real step moves the camera target
	/// 20 units left, so car 5 sits 100 units left of car 0.
	/// </summary>
	public void NextCar()
	{
		if (bGarageMessageWinOpened)
		{
			return;
		}
		currentCar++;
		if (currentCar > 5)
		{
			currentCar = 5;
		}
		else
		{
			CameraOffset -= 20f;
		}
		UpdateCurrentTraktorAttribute();
	}

	/// <summary>
	/// Each frame, while gMain.bMainMenu is set, it eases the garage camera and handles Escape. It
	/// then always runs the fuel button flash and the powerup countdown.
	/// </summary>
	private void LateUpdate()
	{
		if (gMain.bMainMenu)
		{
			// Lerp by OffsetDamping * deltaTime: with damping 5 at 50 fps, the camera covers 10%
			// of the remaining distance per frame, slowing as it nears the target.
			currentOffset = Mathf.Lerp(currentOffset, CameraOffset, OffsetDamping * Time.deltaTime);
			Vector3 position = new Vector3(currentOffset, CurrentCameraPos.y, CurrentCameraPos.z);
			if (gMain.MH)
			{
				if (gMain.MH.GarageCam)
				{
					gMain.MH.GarageCam.transform.position = position;
				}
				if (gMain.MH.MiniCam)
				{
					gMain.MH.MiniCam.transform.position = new Vector3(MiniCameraOffset, gMain.MH.MiniCam.transform.position.y, gMain.MH.MiniCam.transform.position.z);
				}
			}
			// Escape quits from the main menu screen (GameState 2). On any other screen it pops
			// one entry, saving the current state in gMain.OldState.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (gMain.GameState == 2)
				{
					TSLogger.CloseLog();
					Application.Quit();
				}
				else
				{
					gMain.OldState = stateManager[stateIndex];
					stateIndex--;
					gMain.GameState = stateManager[stateIndex];
				}
			}
		}
		// Called every frame, but it acts only when the tank is empty and the fuel button exists.
		FlashFuelButton();
		// The powerup timer counts down each frame. Once it goes negative, the saved base RPM is
		// put back once and the timer rests at 0.
		if (poweruptimer > 0f)
		{
			poweruptimer -= Time.deltaTime;
		}
		if (poweruptimer < 0f)
		{
			poweruptimer = 0f;
			// Restores the saved RPM rounded to a whole number. The timer is then exactly 0, so
			// this branch runs once per boost.
			gMain.pcarSc.carObj.GetComponent<CarControll>().MaxEngineRPM = Mathf.Round(MaxEngineRPMTemp);
		}
	}

	/// <summary>
	/// Fades the powerup panel by 0.3 alpha per second. Starting from 1 it drops below 0.01 after
	/// about 3.3 s, and from then on each call destroys the object tagged powerupdisplay. It has to
	/// be called every frame to fade.
	/// </summary>
	public void FlashPowerup()
	{
		GameObject gameObject = GameObject.FindWithTag("poweruppanel");
		if (gameObject)
		{
			gameObject.GetComponent<UIPanel>().alpha -= 0.3f * Time.deltaTime;
			if (gameObject.GetComponent<UIPanel>().alpha < 0.01f)
			{
				UnityEngine.Object.Destroy(GameObject.FindWithTag("powerupdisplay"));
			}
		}
	}

	/// <summary>
	/// Removes the powerup display at once, but only when a powerup panel exists.
	/// </summary>
	public void DestroyPowerups()
	{
		GameObject gameObject = GameObject.FindWithTag("poweruppanel");
		if (gameObject)
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("powerupdisplay"));
		}
	}

	/// <summary>
	/// Each milestone_ method runs milestoneShow and then activates its window. The window shows
	/// even when milestoneShow returned early because the tank was empty.
	/// </summary>
	public void milestone_1_6()
	{
		milestoneShow();
		winMilestone_1_6.SetActive(true);
	}

	public void milestone_10()
	{
		milestoneShow();
		winMilestone_10.SetActive(true);
	}

	public void milestone_10p()
	{
		milestoneShow();
		winMilestone_10p.SetActive(true);
	}

	public void milestone_1h()
	{
		milestoneShow();
		winMilestone_1h.SetActive(true);
	}

	public void milestone_60Kmh()
	{
		milestoneShow();
		winMilestone_60Kmh.SetActive(true);
	}

	public void milestone_100Kmh()
	{
		milestoneShow();
		winMilestone_100Kmh.SetActive(true);
	}

	/// <summary>
	/// Clears the powerup display. Then, unless the tank is empty, it clears the static
	/// moveDisplay.isGui flag, hides the in-game menu and calls gMain.Save.
	/// </summary>
	private void milestoneShow()
	{
		DestroyPowerups();
		if (gMain.bShowFuelEmpty)
		{
			return;
		}
		moveDisplay.isGui = false;
		gMain.ShowIngameMenu(false);
		gMain.Save();
	}

	/// <summary>
	/// Undoes milestoneShow for one window: sets moveDisplay.isGui again, hides the given window
	/// and shows the in-game menu.
	/// </summary>
	public void milestoneEnd(GameObject end)
	{
		moveDisplay.isGui = true;
		end.SetActive(false);
		gMain.ShowIngameMenu(true);
	}

	/// <summary>
	/// Each milestoneEnd handler closes its window, then makes an interstitial request tagged with
	/// the milestone's name.
	/// </summary>
	public void milestoneEnd1_6()
	{
		milestoneEnd(winMilestone_1_6);
		gMain.ShowAdmobIntersitial("Milestone_1_6");
	}

	public void milestoneEnd10()
	{
		milestoneEnd(winMilestone_10);
		gMain.ShowAdmobIntersitial("Milestone_10");
	}

	public void milestoneEnd10p()
	{
		milestoneEnd(winMilestone_10p);
		gMain.ShowAdmobIntersitial("Milestone_10p");
	}

	public void milestoneEnd1h()
	{
		milestoneEnd(winMilestone_1h);
		gMain.ShowAdmobIntersitial("Milestone_1h");
	}

	public void milestoneEnd60Kmh()
	{
		milestoneEnd(winMilestone_60Kmh);
		gMain.ShowAdmobIntersitial("Milestone_60Kmh");
	}

	public void milestoneEnd100Kmh()
	{
		milestoneEnd(winMilestone_100Kmh);
		gMain.ShowAdmobIntersitial("Milestone_100Kmh");
	}

	public void powerupReklam()
	{
	}

	/// <summary>
	/// Rebuilt on every garage OnGUI pass from currentCar and currentTractorAttribute: arrow
	/// buttons, coin balance, car stats and price, then which of Next and Buy to show.
	/// </summary>
	public void GarageMenu()
	{
		// The arrows follow the index range 0..5: no right arrow on car 5 and no left arrow on car
		// 0.
		if (currentCar == 5)
		{
			bEnableNextButton = false;
		}
		else
		{
			bEnableNextButton = true;
		}
		if (currentCar == 0)
		{
			bEnablePrewButton = false;
		}
		else
		{
			bEnablePrewButton = true;
		}
		// The "0,0" format groups digits and pads to at least two: 5 shows as 05, and 12345 as
		// 12,345 with the current culture's separator.
		string text = $"{gMain.CoinNum:0,0}";
		GameObject gameObject = GameObject.Find("CoinNum");
		if (gameObject)
		{
			gameObject.GetComponent<UILabel>().text = text;
		}
		GarageMenuHelper garageMenuHelper = null;
		if (gMain.MH)
		{
			garageMenuHelper = gMain.MH.GarageMenu.GetComponent<GarageMenuHelper>();
			if (garageMenuHelper)
			{
				garageMenuHelper.TrakiType.text = currentTractorAttribute.sType;
				string speedText = $"Speed: {currentTractorAttribute.iMaxSpeed}km/h";
				string powerText = $"Power: {currentTractorAttribute.iMaxPower} hp";
				string fuelText = $"Fuel in tank: {currentTractorAttribute.iMaxFuel}";
				string priceText = $"{currentTractorAttribute.iPrice:0,0}";
				// A price of 0, or a car already bought, shows " --- " instead of a number.
				if (currentTractorAttribute.iPrice == 0)
				{
					priceText = " --- ";
				}
				if (gMain.buyedTractor[currentCar] == 1)
				{
					priceText = " --- ";
				}
				garageMenuHelper.TrakiSpeed.text = speedText;
				garageMenuHelper.TrakiPower.text = powerText;
				garageMenuHelper.TrakiCoin.text = priceText;
				garageMenuHelper.TrakiFuel.text = fuelText;
			}
		}
		// With bNotEnoughtCoin set, both arrows are hidden whatever the index.
		if (!bNotEnoughtCoin)
		{
			if (garageMenuHelper)
			{
				garageMenuHelper.LeftButton.SetActive(bEnablePrewButton);
				garageMenuHelper.RightButton.SetActive(bEnableNextButton);
			}
		}
		else if (garageMenuHelper)
		{
			garageMenuHelper.LeftButton.SetActive(false);
			garageMenuHelper.RightButton.SetActive(false);
		}
		// An unbought car shows Buy. A bought car shows Next unless the entry below the garage on
		// the stack is 2, as when the garage is opened from the main menu ([2, 0]); then neither
		// button shows. Reading stateIndex - 1 requires stateIndex to be at least 1.
		if (gMain.buyedTractor[currentCar] == 0)
		{
			if (garageMenuHelper)
			{
				garageMenuHelper.NextButton.SetActive(false);
				garageMenuHelper.BuyButton.SetActive(true);
			}
		}
		else if (stateManager[stateIndex - 1] != 2)
		{
			if (garageMenuHelper)
			{
				garageMenuHelper.NextButton.SetActive(true);
				garageMenuHelper.BuyButton.SetActive(false);
			}
		}
		else if (garageMenuHelper)
		{
			garageMenuHelper.NextButton.SetActive(false);
			garageMenuHelper.BuyButton.SetActive(false);
		}
	}

	/// <summary>
	/// Only keeps the coin label current; CoinshopMenu and PlayScreenDefault do the same.
	/// </summary>
	public void MainMenu()
	{
		string text = $"{gMain.CoinNum:0,0}";
		GameObject gameObject = GameObject.Find("CoinNum");
		if (gameObject)
		{
			gameObject.GetComponent<UILabel>().text = text;
		}
	}

	/// <summary>
	/// Runs on every options pass. It first feeds the accelerometer filter. It then either loads
	/// the stored settings into the widgets (first pass after opening) or copies the widgets back
	/// into GameMain and applies them.
	/// </summary>
	public void OptionsMenu()
	{
		// Filter factor = (1/60) / (1 - kernel width). A width of 0.5 gives about 0.033, so each
		// call moves 3.3% toward the raw reading. A width of 1 divides by zero and gives infinity,
		// which Lerp clamps to 1; widths above 1 give a negative factor, clamped to 0.
		LowPassFilterFactor = AccelerometerUpdateInterval / (1f - (float)gMain.LowPassKernelWidthInSeconds);
		Vector3 acceleration = LowPassFilterAccelerometer();
		// The tilt value is the filtered x reading, negated and multiplied by GameMain's stored
		// device orientation value.
		gMain.AcceleratorValue = (0f - gMain.dDeviceOrientetion) * acceleration.x;
		OptionsHelper optionsHelper = gMain.MH.Options.GetComponent<OptionsHelper>();
		if (optionsHelper)
		{
			// bOptionsOpened separates the passes. The first fills the widgets from GameMain,
			// scaling 0..100 volumes to 0..1; later passes read them back times 100. Button_Back
			// clears the flag, so the next visit reloads.
			if (!gMain.bOptionsOpened)
			{
				optionsHelper.SetMusicValue((float)gMain.MusicValue / 100f);
				optionsHelper.SetSfxValue((float)gMain.SoundFxValue / 100f);
				optionsHelper.HQ.isChecked = gMain.HqTerrain;
				optionsHelper.Accel.isChecked = gMain.bEnableAccelerator;
				optionsHelper.SetAccelValue((float)gMain.LowPassKernelWidthInSeconds);
				gMain.bOptionsOpened = true;
			}
			else
			{
				gMain.MusicValue = optionsHelper.GetMusicValue() * 100f;
				gMain.SoundFxValue = optionsHelper.GetSfxValue() * 100f;
				if (optionsHelper.HQ.isChecked)
				{
					gMain.HqTerrain = true;
				}
				else
				{
					gMain.HqTerrain = false;
				}
				if (optionsHelper.Accel.isChecked)
				{
					gMain.bEnableAccelerator = true;
				}
				else
				{
					gMain.bEnableAccelerator = false;
				}
				if (gMain.bEnableAccelerator)
				{
					// The kernel width follows the slider only while tilt control is on.
					gMain.LowPassKernelWidthInSeconds = optionsHelper.GetAccelValue();
				}
				// Volumes are applied to the music source and each named sound source on every
				// pass; any object not found is skipped.
				GameObject musicObject = GameObject.Find("MainMusic");
				GameObject cameraObject = GameObject.Find("Main Camera");
				GameObject connectSoundObject = GameObject.Find("ConnectSound");
				GameObject buttonSoundObject = GameObject.Find("buttonSound");
				GameObject levelOverSoundObject = GameObject.Find("LevelOverSound");
				GameObject coinSoundObject = GameObject.Find("CoinSound");
				if (musicObject)
				{
					musicObject.audio.volume = (float)gMain.MusicValue / 100f;
				}
				if (cameraObject)
				{
					AudioSource component = cameraObject.GetComponent<AudioSource>();
					if (component)
					{
						component.volume = (float)gMain.SoundFxValue / 100f;
					}
				}
				if (connectSoundObject)
				{
					connectSoundObject.audio.volume = (float)gMain.SoundFxValue / 100f;
				}
				if (buttonSoundObject)
				{
					buttonSoundObject.audio.volume = (float)gMain.SoundFxValue / 100f;
				}
				if (levelOverSoundObject)
				{
					levelOverSoundObject.audio.volume = (float)gMain.SoundFxValue / 100f;
				}
				if (coinSoundObject)
				{
					coinSoundObject.audio.volume = (float)gMain.SoundFxValue / 100f;
				}
				// Without tilt control, the sensitivity bars are left unchanged.
				if (!gMain.bEnableAccelerator)
				{
					return;
				}
				// Positive tilt fills the left bar; negative tilt fills the right bar by its
				// magnitude. For example, -0.4 fills the right bar to 0.4 and empties the left.
				if (gMain.AcceleratorValue >= 0f)
				{
					if (optionsHelper)
					{
						optionsHelper.SensySpriteLeft.fillAmount = gMain.AcceleratorValue;
						optionsHelper.SensySpriteRight.fillAmount = 0f;
					}
				}
				else if (optionsHelper)
				{
					optionsHelper.SensySpriteLeft.fillAmount = 0f;
					optionsHelper.SensySpriteRight.fillAmount = 0f - gMain.AcceleratorValue;
				}
			}
		}
	}

	public void CoinshopMenu()
	{
		string text = $"{gMain.CoinNum:0,0}";
		GameObject gameObject = GameObject.Find("CoinNum");
		if (gameObject)
		{
			gameObject.GetComponent<UILabel>().text = text;
		}
	}

	private void PlayScreenDefault()
	{
		string text = $"{gMain.CoinNum:0,0}";
		GameObject gameObject = GameObject.Find("CoinNum");
		if (gameObject)
		{
			gameObject.GetComponent<UILabel>().text = text;
		}
	}

	/// <summary>
	/// Mode screen: labels come from GameModeNames and ModeDescriptor. GameMode then follows the
	/// selector's practice flag, true giving 2 and false giving 1.
	/// </summary>
	private void PlayScreenMain()
	{
		GameObject haulageLabel = GameObject.Find("LabelHaulage");
		if (haulageLabel)
		{
			haulageLabel.GetComponent<UILabel>().text = gMain.GameModeNames[1];
		}
		GameObject practiceLabel = GameObject.Find("Labelpractice");
		if (practiceLabel)
		{
			practiceLabel.GetComponent<UILabel>().text = gMain.GameModeNames[2];
		}
		GameObject descriptorLabel = GameObject.Find("LabelAlso");
		if (descriptorLabel)
		{
			descriptorLabel.GetComponent<UILabel>().text = gMain.ModeDescriptor[gMain.GameMode];
		}
		ModeSelectorHelper modeSelectorHelper = gMain.MH.ModeSelector.GetComponent<ModeSelectorHelper>();
		bHaulageSelected = !modeSelectorHelper.bPracticeSelected;
		bPracticeSelected = modeSelectorHelper.bPracticeSelected;
		if (bHaulageSelected && gMain.GameMode != 1)
		{
			gMain.GameMode = 1;
		}
		if (bPracticeSelected && gMain.GameMode != 2)
		{
			gMain.GameMode = 2;
		}
	}

	/// <summary>
	/// Shows the current mode's description on the level selector.
	/// </summary>
	private void PlayScreenLevelSelector()
	{
		if (gMain.MH)
		{
			LevelSelectorHelper levelSelectorHelper = gMain.MH.LevelSelector.GetComponent<LevelSelectorHelper>();
			if (levelSelectorHelper)
			{
				levelSelectorHelper.Lower_messageLabel.text = gMain.ModeDescriptor[gMain.GameMode];
			}
		}
	}

	/// <summary>
	/// Picks Traktors[currentCar] by scanning indices 0..11; for an index outside that range, the
	/// previous value is kept.
	/// </summary>
	private void UpdateCurrentTraktorAttribute()
	{
		for (int i = 0; i < 12; i++)
		{
			if (i == currentCar)
			{
				currentTractorAttribute = gMain.Traktors[i];
			}
		}
	}

	/// <summary>
	/// For GameMode 0 or 1, each level that is locked or has fewer than 2 stars is unlocked and its
	/// required car marked as bought. GetLevelNeedTractor is 1-based, hence the -1 when indexing
	/// buyedTractor.
	/// </summary>
	private void UnlockAllLevelAndTractor()
	{
		if (gMain.GameMode == 0)
		{
			for (int i = 0; i < gMain.LevelNumPerGameMode; i++)
			{
				if (gMain.LevelSkillFull[i].GetStarNum() < 2 || !gMain.LevelSkillFull[i].isUnlocked())
				{
					gMain.LevelSkillFull[i].SetUnlockState(newState: true);
					int levelNeedTractor = gMain.LevelSkillFull[i].GetLevelNeedTractor();
					gMain.buyedTractor[levelNeedTractor - 1] = 1;
				}
			}
		}
		if (gMain.GameMode != 1)
		{
			return;
		}
		for (int j = 0; j < gMain.LevelNumPerGameMode; j++)
		{
			if (gMain.LevelHaulage[j].GetStarNum() < 2 || !gMain.LevelHaulage[j].isUnlocked())
			{
				int levelNeedTractor = gMain.LevelHaulage[j].GetLevelNeedTractor();
				gMain.LevelHaulage[j].SetUnlockState(newState: true);
				gMain.buyedTractor[levelNeedTractor - 1] = 1;
			}
		}
	}

	/// <summary>
	/// Finds the first level in the current mode whose bSelected turned true since the last check,
	/// i.e. differs from bOldSelectedSate. It marks that level as seen so it is reported once.
	/// Level 0 always qualifies; a later level qualifies only if the level before it is unlocked.
	/// canUnlock is true when the qualifying level is still locked. Example: level 3 newly
	/// selected, level 2 unlocked, level 3 locked gives true, selectedLevel 3, canUnlock true.
	/// </summary>
	private bool iSSelectedLevel(ref int selectedLevel, ref bool canUnlock)
	{
		if (gMain.GameMode == 0)
		{
			for (int i = 0; i < gMain.LevelNumPerGameMode; i++)
			{
				if (!gMain.LevelSkillFull[i].bSelected || gMain.LevelSkillFull[i].bOldSelectedSate == gMain.LevelSkillFull[i].bSelected)
				{
					continue;
				}
				if (i <= 0)
				{
					if (gMain.LevelSkillFull[i].isUnlocked())
					{
						gMain.LevelSkillFull[i].bOldSelectedSate = true;
						selectedLevel = i;
						canUnlock = false;
						return true;
					}
					gMain.LevelSkillFull[i].bOldSelectedSate = true;
					selectedLevel = i;
					canUnlock = true;
					return true;
				}
				if (gMain.LevelSkillFull[i - 1].isUnlocked())
				{
					if (gMain.LevelSkillFull[i].isUnlocked())
					{
						gMain.LevelSkillFull[i].bOldSelectedSate = true;
						selectedLevel = i;
						canUnlock = false;
						return true;
					}
					gMain.LevelSkillFull[i].bOldSelectedSate = true;
					selectedLevel = i;
					canUnlock = true;
					return true;
				}
			}
		}
		if (gMain.GameMode == 1)
		{
			for (int j = 0; j < gMain.LevelNumPerGameMode; j++)
			{
				if (!gMain.LevelHaulage[j].bSelected || gMain.LevelHaulage[j].bOldSelectedSate == gMain.LevelHaulage[j].bSelected)
				{
					continue;
				}
				if (j <= 0)
				{
					if (gMain.LevelHaulage[j].isUnlocked())
					{
						gMain.LevelHaulage[j].bOldSelectedSate = true;
						selectedLevel = j;
						canUnlock = false;
						return true;
					}
					gMain.LevelHaulage[j].bOldSelectedSate = true;
					selectedLevel = j;
					canUnlock = true;
					return true;
				}
				if (gMain.LevelHaulage[j - 1].isUnlocked())
				{
					if (gMain.LevelHaulage[j].isUnlocked())
					{
						gMain.LevelHaulage[j].bOldSelectedSate = true;
						selectedLevel = j;
						canUnlock = false;
						return true;
					}
					gMain.LevelHaulage[j].bOldSelectedSate = true;
					selectedLevel = j;
					canUnlock = true;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Makes selection exclusive in the current mode. Only selectedLevel keeps both flags true, so
	/// iSSelectedLevel does not report it again.
	/// </summary>
	private void SetUnSelectState(int selectedLevel)
	{
		if (gMain.GameMode == 0)
		{
			for (int i = 0; i < gMain.LevelNumPerGameMode; i++)
			{
				if (i != selectedLevel)
				{
					gMain.LevelSkillFull[i].bSelected = false;
					gMain.LevelSkillFull[i].bOldSelectedSate = false;
				}
				else
				{
					gMain.LevelSkillFull[i].bSelected = true;
					gMain.LevelSkillFull[i].bOldSelectedSate = true;
				}
			}
		}
		if (gMain.GameMode != 1)
		{
			return;
		}
		for (int j = 0; j < gMain.LevelNumPerGameMode; j++)
		{
			if (j != selectedLevel)
			{
				gMain.LevelHaulage[j].bSelected = false;
				gMain.LevelHaulage[j].bOldSelectedSate = false;
			}
			else
			{
				gMain.LevelHaulage[j].bSelected = true;
				gMain.LevelHaulage[j].bOldSelectedSate = true;
			}
		}
	}

	/// <summary>
	/// Totals a price for the current mode. Each required car not yet bought adds its price and
	/// counts in buyedTraktor, skipping a car equal to the last one counted. Each locked level adds
	/// 10000, and a fixed 600000 is added at the end. Example: levels needing unbought cars 2, 2
	/// and 3, two of them locked, give price(2) + price(3) + 20000 + 600000, with buyedTraktor 2.
	/// </summary>
	private int countLockedAndMax2StarLevel(ref int buyedTraktor)
	{
		int totalPrice = 0;
		buyedTraktor = 0;
		int lastTractor = 0;
		if (gMain.GameMode == 0)
		{
			for (int i = 0; i < gMain.LevelNumPerGameMode; i++)
			{
				int levelNeedTractor = gMain.LevelSkillFull[i].GetLevelNeedTractor();
				if (gMain.buyedTractor[levelNeedTractor - 1] == 0 && lastTractor != levelNeedTractor)
				{
					totalPrice += gMain.Traktors[levelNeedTractor - 1].iPrice;
					lastTractor = levelNeedTractor;
					buyedTraktor++;
				}
				if (!gMain.LevelSkillFull[i].isUnlocked())
				{
					totalPrice += 10000;
				}
			}
		}
		if (gMain.GameMode == 1)
		{
			for (int j = 0; j < gMain.LevelNumPerGameMode; j++)
			{
				int levelNeedTractor = gMain.LevelHaulage[j].GetLevelNeedTractor();
				if (gMain.buyedTractor[levelNeedTractor - 1] == 0 && lastTractor != levelNeedTractor)
				{
					totalPrice += gMain.Traktors[levelNeedTractor - 1].iPrice;
					lastTractor = levelNeedTractor;
					buyedTraktor++;
				}
				if (!gMain.LevelHaulage[j].isUnlocked())
				{
					totalPrice += 10000;
				}
			}
		}
		totalPrice += 600000;
		return totalPrice;
	}

	/// <summary>
	/// Turns the three selection flags into GameMode, checked in the order skillful, haulage,
	/// practice. Each switch clears the other flags and plays the button sound. The last two checks
	/// set the flag back on when GameMode is 2 or 1 but its flag is off.
	/// </summary>
	private void UpdateGameModeSelection()
	{
		if (bSkilfullSelected && gMain.GameMode != 0)
		{
			gMain.GameMode = 0;
			bHaulageSelected = false;
			bPracticeSelected = false;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if (bHaulageSelected && gMain.GameMode != 1)
		{
			gMain.GameMode = 1;
			bSkilfullSelected = false;
			bPracticeSelected = false;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if (bPracticeSelected && gMain.GameMode != 2)
		{
			gMain.GameMode = 2;
			bSkilfullSelected = false;
			bHaulageSelected = false;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if (!bPracticeSelected && gMain.GameMode == 2)
		{
			bPracticeSelected = true;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
		if (!bHaulageSelected && gMain.GameMode == 1)
		{
			bHaulageSelected = true;
			ButtonSound.PlayOneShot(ButtonSound.clip);
		}
	}

	/// <summary>
	/// Builds the assignment text from the current scenario of the current haulage level. The
	/// bracketed tags are colour markup around each name, closed by [-].
	/// </summary>
	private void ShowAssigmentWindow()
	{
		if (mAssignmentWindow)
		{
			LevelDescriptor levelDescriptor = gMain.LevelHaulage[gMain.CurrentHaulageLevel];
			Scenario scenario = levelDescriptor.Scenarios[levelDescriptor.currentScenario];
			string text = "Deliver [57F055]" + scenario.sActual_cargo + "[-] cargo from the [57F055]" + scenario.sActual_cargo_start + "[-] to the [57F055]" + scenario.sActual_cargo_end + "[-]";
			GameObject gameObject = GameObject.Find("AssignmentMessage");
			if (gameObject)
			{
				gameObject.GetComponent<UILabel>().text = text;
			}
		}
	}

	/// <summary>
	/// Works out the reward shown on the finish window. Fully delivered cargo pays
	/// reward_fully_coins each and lost cargo pays reward_coins each. A star bonus of 1000, 500 or
	/// 200 is added for 3, 2 or 1 stars. Example: 5 cargo, 1 lost, 100 and 40 coins, 2 stars gives
	/// 400 + 40 + 500 = 940. FinishWindowOK repeats this sum when paying out.
	/// </summary>
	public void ShowSuccesWindow()
	{
		string text = string.Empty;
		int maxCargoInLevel = gMain.LevelHaulage[gMain.CurrentHaulageLevel].MaxCargoInLevel;
		int lostCargoInLevel = gMain.LevelHaulage[gMain.CurrentHaulageLevel].LostCargoInLevel;
		int fullCargoCoins = (maxCargoInLevel - lostCargoInLevel) * gMain.LevelHaulage[gMain.CurrentHaulageLevel].reward_fully_coins;
		int lostCargoCoins = lostCargoInLevel * gMain.LevelHaulage[gMain.CurrentHaulageLevel].reward_coins;
		int starNum = 0;
		// Reward type 0 rates the remaining time; any other type rates the number of cargo
		// delivered without loss.
		if (gMain.LevelHaulage[gMain.CurrentHaulageLevel].actRevardType == 0)
		{
			int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds);
			int seconds = totalSeconds % 60;
			int minutes = totalSeconds / 60 % 60;
			int hours = totalSeconds / 60 / 60 % 24;
			text = $"{hours:00}:{minutes:00}:{seconds:00}";
			// The hh:mm:ss text is parsed back into a DateTime on today's date for the star
			// lookup. Hours wrap at 24, so 25 hours rates as 1 hour.
			DateTime time = DateTime.Parse(text);
			starNum = gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetRewardStarsNumInTime(time);
		}
		else
		{
			starNum = gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetRewardStarsNumInCar(maxCargoInLevel - lostCargoInLevel);
		}
		int starBonus = 0;
		if (starNum == 3)
		{
			starBonus = 1000;
		}
		if (starNum == 2)
		{
			starBonus = 500;
		}
		if (starNum == 1)
		{
			starBonus = 200;
		}
		string fullCargoText = $"{maxCargoInLevel - lostCargoInLevel}/{maxCargoInLevel} cargo fully delivered\t {fullCargoCoins} coins";
		string lostCargoText = $"{lostCargoInLevel}/{maxCargoInLevel} cargo barely delivered\t {lostCargoCoins} coins";
		string overallText = $"Overall reward: {fullCargoCoins + lostCargoCoins + starBonus} coins";
		if (mFinishWindow)
		{
			FinishWindowHelper finishWindowHelper = mFinishWindow.GetComponent<FinishWindowHelper>();
			if (finishWindowHelper)
			{
				finishWindowHelper.FullCargoLabel.text = fullCargoText;
				finishWindowHelper.LostCargoLabel.text = lostCargoText;
				finishWindowHelper.OwerallLabel.text = overallText;
				// Exactly one star object shows for 1 to 3 stars; for 0 stars the star objects are
				// left unchanged.
				if (starNum == 1)
				{
					finishWindowHelper.OneStar.SetActive(true);
					finishWindowHelper.TwoStar.SetActive(false);
					finishWindowHelper.TreeStar.SetActive(false);
				}
				if (starNum == 2)
				{
					finishWindowHelper.OneStar.SetActive(false);
					finishWindowHelper.TwoStar.SetActive(true);
					finishWindowHelper.TreeStar.SetActive(false);
				}
				if (starNum == 3)
				{
					finishWindowHelper.OneStar.SetActive(false);
					finishWindowHelper.TwoStar.SetActive(false);
					finishWindowHelper.TreeStar.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Drives the free refill while the buy window is up, and waits while the assignment window is
	/// open. Past refuelTime it refills the selected car, logs an analytics event, closes the
	/// window and restores the in-game menu.
	/// </summary>
	public void ShowFuelOpsWindow()
	{
		if (bShowAssignment)
		{
			return;
		}
		if (mFuelNeedWindow)
		{
			FuelBuyWindowHelper fuelBuyWindowHelper = mFuelBuyWindow.GetComponent<FuelBuyWindowHelper>();
			if (fuelBuyWindowHelper)
			{
				// Free refill progress runs from 0 to 1 over refuelTime seconds. At the default of
				// 80, 24 seconds is 30%. OnGUI runs for several events a frame; the time is added
				// on the repaint only.
				float progress = refuelElapsedTime / refuelTime;
				if (refuelElapsedTime <= refuelTime)
				{
					// The request fires on the first pass whose whole percent is 30; with
					// refuelTime at 80 s, that is from 24 s to just under 24.8 s.
					int percent = (int)(progress * 100f);
					if (percent == 30 && !bFIntersitialShowed && gMain)
					{
						bFIntersitialShowed = true;
						gMain.ShowAdmobIntersitial("fuel_refill");
					}
					fuelBuyWindowHelper.percentLabel.text = $"Refill progress: {(int)(progress * 100f)}%";
					if (Event.current.type == EventType.Repaint)
					{
						refuelElapsedTime += Time.deltaTime;
					}
				}
				else
				{
					bFIntersitialShowed = false;
					if (gMain.GameMode == 1)
					{
						gMain.Traktors[gMain.SelectedCar].resetFuelParams();
					}
					else
					{
						gMain.Traktors[gMain.SelectedCar].resetFuelParams();
					}
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					dictionary.Add("coinNum", gMain.CoinNum.ToString());
					string value = $"Traktor{currentCar + 1}";
					dictionary.Add("Traktor", value);
					FlurryAndroid.logEvent("fulel_auto_refill", dictionary, false);
					bShowFuelOopsMessage = false;
					bShowedGetFuelButNotBuyedCoin = false;
					mFuelBuyWindow.SetActive(false);
					gMain.ShowIngameMenu(true);
				}
			}
		}
	}

	/// <summary>
	/// Sets the tutorial text for a page. Page 0 is the opening question with Cancel and First
	/// buttons; pages 1 to 5 are the lessons with Ok. Any other page number keeps the opening text
	/// but still shows Ok.
	/// </summary>
	public void ShowTutorialWindow(int page)
	{
		string text = "Are you playing with \"Tractor\" for the first time?";
		if (page == 1)
		{
			text = "Welcome to the Farm! Your task is to deliver different cargos in time to important stages. This is the Central of the farm, you'll bring some cargos \"to\" and \"from\" here. First, drive your tractor to the cargo at the front of you.";
		}
		if (page == 2)
		{
			text = "Now connect the cargo. Bring closer your tractor's hook to the connection point of the trailer.";
		}
		if (page == 3)
		{
			text = "Now take the cargo to it's destination. Find the pulsing green square on the ground when arrived to your target stage, and take the cargo to there.";
		}
		if (page == 4)
		{
			text = "Now press the disconnect button on the left to disconnect the cargo. It's easy like this :) To check your actual delivery task press the \"?\" on the top left of the screen and see the \"Actual cargo\". It's tell your actual task all the time.";
		}
		if (page == 5)
		{
			text = "Be careful, do not loose elements from the cargo! It could shrink your reward. For the highest reward deliver all the cargoes without losses. If all the elements are lost, you must restart the level. You can restart the level anytime by pressing the restart button at the top-right of your screen.";
		}
		if (mTutorialWindow)
		{
			TutorialHelper tutorialHelper = mTutorialWindow.GetComponent<TutorialHelper>();
			if (tutorialHelper)
			{
				tutorialHelper.Title.text = "[57F055]TUTORIAL[-]";
				tutorialHelper.Message.text = text;
				if (page == 0)
				{
					tutorialHelper.ButtonCancel.SetActive(true);
					tutorialHelper.ButtonFirst.SetActive(true);
					tutorialHelper.ButtonOk.SetActive(false);
				}
				else
				{
					tutorialHelper.ButtonCancel.SetActive(false);
					tutorialHelper.ButtonFirst.SetActive(false);
					tutorialHelper.ButtonOk.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Blinks the fuel button while the tank is empty by stepping alpha 0.1 per LateUpdate, turning
	/// around at 0 and 1. A full fade down and back up takes about 22 frames, so the speed depends
	/// on frame rate.
	/// </summary>
	public void FlashFuelButton()
	{
		if (!gMain.bShowFuelEmpty || fuelButton == null)
		{
			return;
		}
		UIImageButton component = fuelButton.GetComponent<UIImageButton>();
		if (!component)
		{
			return;
		}
		component.target.alpha = 1f;
		if (!bFuelAlphaUp)
		{
			FuelAlpha -= 0.1f;
			if (FuelAlpha < 0f)
			{
				FuelAlpha = 0f;
				bFuelAlphaUp = true;
			}
		}
		else
		{
			FuelAlpha += 0.1f;
			if (FuelAlpha > 1f)
			{
				FuelAlpha = 1f;
				bFuelAlphaUp = false;
			}
		}
		component.target.alpha = FuelAlpha;
	}

	private void DropPLayhavenSuccesPlacement()
	{
	}

	/// <summary>
	/// The push handlers below share one order: record the current state in gMain.OldState, move
	/// stateIndex up, store the new state there, then switch GameState to it. This one pushes 11,
	/// sets off to 800 and makes an interstitial request.
	/// </summary>
	private void Button_OnCredits()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 11;
		gMain.GameState = stateManager[stateIndex];
		off = 800f;
		gMain.ShowAdmobIntersitial("CreditScreenReq");
	}

	/// <summary>
	/// Pushes the options screen (3) and logs the click.
	/// </summary>
	private void Button_OnOptions()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 3;
		gMain.GameState = stateManager[stateIndex];
		FlurryAndroid.logEvent("main_options_click", false);
	}

	/// <summary>
	/// Pushes the garage (0) and logs the click.
	/// </summary>
	private void Button_OnGarage()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 0;
		gMain.GameState = stateManager[stateIndex];
		FlurryAndroid.logEvent("main_garage_click", false);
	}

	/// <summary>
	/// Pushes the mode screen (5) and logs the click.
	/// </summary>
	private void Button_OnPlay()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 5;
		gMain.GameState = stateManager[stateIndex];
		FlurryAndroid.logEvent("main_play_click", false);
	}

	/// <summary>
	/// Closes the garage coin message and clears bOptionsOpened so the options widgets reload next
	/// time. It turns the garage camera back on, pops one screen and makes an interstitial request.
	/// </summary>
	private void Button_Back()
	{
		bGarageMessageWinOpened = false;
		GarageMenuHelper garageMenuHelper = gMain.MH.GarageMenu.GetComponent<GarageMenuHelper>();
		if (garageMenuHelper)
		{
			garageMenuHelper.MessageWindow.SetActive(false);
		}
		gMain.bOptionsOpened = false;
		if (gMain.MH.GarageCam)
		{
			gMain.MH.GarageCam.GetComponent<Camera>().enabled = true;
		}
		gMain.OldState = stateManager[stateIndex];
		stateIndex--;
		gMain.GameState = stateManager[stateIndex];
		gMain.ShowAdmobIntersitial("game_mode_selector");
	}

	/// <summary>
	/// Logs the click, then buys the car at currentCar when the balance is at least its price (1000
	/// coins buys a car priced 1000) and logs the purchase. Otherwise it opens the coin message,
	/// which locks the arrows, and turns the garage camera off.
	/// </summary>
	private void GarageBuy()
	{
		GarageMenuHelper garageMenuHelper = gMain.MH.GarageMenu.GetComponent<GarageMenuHelper>();
		if (garageMenuHelper)
		{
			string value = $"Traktor{currentCar + 1}";
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("Traktor", value);
			dictionary.Add("coinNum", gMain.CoinNum.ToString());
			FlurryAndroid.logEvent("garage_buytractor_click", dictionary, false);
			if (gMain.CoinNum >= currentTractorAttribute.iPrice)
			{
				gMain.SpendTapPoints(currentTractorAttribute.iPrice);
				gMain.buyedTractor[currentCar] = 1;
				FlurryAndroid.logEvent("garage_buytractor_purchased", dictionary, false);
				bGarageMessageWinOpened = false;
				return;
			}
			bGarageMessageWinOpened = true;
			garageMenuHelper.MessageWindow.SetActive(true);
			if (gMain.MH.GarageCam)
			{
				gMain.MH.GarageCam.GetComponent<Camera>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Closes the coin message, turns the camera back on and pushes the coin shop (4).
	/// </summary>
	private void GarageBuyCoin()
	{
		GarageMenuHelper garageMenuHelper = gMain.MH.GarageMenu.GetComponent<GarageMenuHelper>();
		bGarageMessageWinOpened = false;
		if (garageMenuHelper)
		{
			garageMenuHelper.MessageWindow.SetActive(false);
		}
		if (gMain.MH.GarageCam)
		{
			gMain.MH.GarageCam.GetComponent<Camera>().enabled = true;
		}
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 4;
		gMain.GameState = stateManager[stateIndex];
	}

	/// <summary>
	/// Sets gMain.bIntersitialShowed and makes an interstitial request. It then closes the coin
	/// message as GarageBuyCoin does, without changing screens, and logs the choice.
	/// </summary>
	private void GarageLast()
	{
		if (gMain)
		{
			gMain.bIntersitialShowed = true;
			gMain.ShowAdmobIntersitial("garage_buytractor_later");
		}
		GarageMenuHelper garageMenuHelper = gMain.MH.GarageMenu.GetComponent<GarageMenuHelper>();
		bGarageMessageWinOpened = false;
		if (garageMenuHelper)
		{
			garageMenuHelper.MessageWindow.SetActive(false);
		}
		if (gMain.MH.GarageCam)
		{
			gMain.MH.GarageCam.GetComponent<Camera>().enabled = true;
		}
		string value = $"Traktor{currentCar + 1}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Traktor", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("garage_buytractor_later", dictionary, false);
	}

	/// <summary>
	/// Pushes the coin shop (4) from the main menu and logs the balance.
	/// </summary>
	private void MainBuyCoin()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 4;
		gMain.GameState = stateManager[stateIndex];
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("MainMenu_buycoin_click", dictionary, false);
	}

	/// <summary>
	/// Pushes the coin shop (4) from the mode screen; LevelSelectorBuyCoin does the same from the
	/// level selector.
	/// </summary>
	private void ModeSelectorBuyCoin()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 4;
		gMain.GameState = stateManager[stateIndex];
	}

	private void LevelSelectorBuyCoin()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 4;
		gMain.GameState = stateManager[stateIndex];
	}

	/// <summary>
	/// Logs the balance, then asks GameMain to show offers.
	/// </summary>
	private void GetMoreCoins()
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("more_coins button", dictionary, false);
		gMain.ShowOffers();
	}

	/// <summary>
	/// This and FaceBookButton open an outside page in the browser, then log the click.
	/// </summary>
	private void MoreGames()
	{
		Application.OpenURL("https://games.example/developer?id=Sample+Studio");
		FlurryAndroid.logEvent("more_games_click", false);
	}

	private void FaceBookButton()
	{
		Application.OpenURL("https://social.example/SampleStudio");
		FlurryAndroid.logEvent("main_facebook_click", false);
	}

	/// <summary>
	/// Each coin-shop button passes its product id to gMain.DisplayIABData and logs the pack's coin
	/// figure with the current balance.
	/// </summary>
	private void CoinshopBuyButton01()
	{
		gMain.DisplayIABData("farm_coins_a");
		string value = $"{15}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Coin", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("coinshop_coins_click", dictionary, false);
	}

	private void CoinshopBuyButton02()
	{
		gMain.DisplayIABData("farm_coins_b");
		string value = $"{40}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Coin", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("coinshop_coins_click", dictionary, false);
	}

	private void CoinshopBuyButton03()
	{
		gMain.DisplayIABData("farm_coins_c");
		string value = $"{90}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Coin", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("coinshop_coins_click", dictionary, false);
	}

	private void CoinshopBuyButton04()
	{
		gMain.DisplayIABData("farm_coins_d");
		string value = $"{250}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Coin", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("coinshop_coins_click", dictionary, false);
	}

	private void CoinshopBuyButton05()
	{
		gMain.DisplayIABData("farm_coins_e");
		string value = $"{600}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Coin", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("coinshop_coins_click", dictionary, false);
	}

	private void CoinshopBuyButton06()
	{
		gMain.DisplayIABData("farm_coins_f");
		string value = $"{2250}";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Coin", value);
		dictionary.Add("coinNum", gMain.CoinNum.ToString());
		FlurryAndroid.logEvent("coinshop_coins_click", dictionary, false);
	}

	/// <summary>
	/// From the mode screen, GameMode 2 makes an interstitial request and goes straight to the
	/// garage (0); otherwise the level selector (6) is pushed. Both log whether tilt or normal
	/// control is on.
	/// </summary>
	private void ModeSelectorNextButton()
	{
		if (gMain.GameMode == 2)
		{
			gMain.ShowAdmobIntersitial("practice_click");
			gMain.OldState = stateManager[stateIndex];
			stateIndex++;
			stateManager[stateIndex] = 0;
			gMain.GameState = stateManager[stateIndex];
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (gMain.bEnableAccelerator)
			{
				dictionary.Add("control_mode", "Tilt");
			}
			else
			{
				dictionary.Add("control_mode", "Normal");
			}
			FlurryAndroid.logEvent("practice_click", dictionary, false);
		}
		else
		{
			gMain.OldState = stateManager[stateIndex];
			stateIndex++;
			stateManager[stateIndex] = 6;
			gMain.GameState = stateManager[stateIndex];
			Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
			if (gMain.bEnableAccelerator)
			{
				dictionary2.Add("control_mode", "Tilt");
			}
			else
			{
				dictionary2.Add("control_mode", "Normal");
			}
			FlurryAndroid.logEvent("delivery_click", dictionary2, false);
		}
	}

	/// <summary>
	/// Starts a level from the garage. The loading screen shows and the garage is hidden before
	/// GameState becomes 1, the in-game state. GameMode 2 loads only for a bought car. Otherwise it
	/// first takes the first selected haulage level, keeping the previous CurrentHaulageLevel when
	/// none is selected, and also loads only for a bought car.
	/// </summary>
	private void Button_GarageNext()
	{
		gMain.MH.Loading.SetActive(true);
		gMain.MH.GarageMenu.SetActive(false);
		gMain.MH.GarageCam.SetActive(false);
		gMain.MH.Garage.SetActive(false);
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 1;
		gMain.GameState = stateManager[stateIndex];
		if (gMain.GameMode == 2)
		{
			gMain.SelectedCar = currentCar;
			if (gMain.buyedTractor[currentCar] == 1)
			{
				string value = $"Traktor{currentCar + 1}";
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("Traktor", value);
				FlurryAndroid.logEvent("garage_practice_started", dictionary, false);
				gMain.bLevelLoaded = false;
				gMain.bMainMenu = false;
				gMain.MH.Loading.SetActive(true);
				// The level scene replaces the menu, and the GUI scene is added on top.
				// CheckGuiLoaded later finds its HelpButton and runs ContinueInit.
				Application.LoadLevel("scene01");
				Application.LoadLevelAdditive("ingame_gui_practice_with_banner");
				gMain.CheckGameMode();
			}
			return;
		}
		gMain.bLevelLoaded = false;
		gMain.bMainMenu = false;
		int levelNum;
		for (levelNum = 0; levelNum < gMain.LevelNumPerGameMode; levelNum++)
		{
			if (gMain.LevelHaulage[levelNum].bSelected)
			{
				gMain.CurrentHaulageLevel = levelNum;
				break;
			}
		}
		gMain.SelectedCar = currentCar;
		if (gMain.buyedTractor[currentCar] == 1)
		{
			// The analytics event carries the previous level's stars (0 for the first level), the
			// balance, the fuel and the car.
			if (gMain.CurrentHaulageLevel > 0)
			{
				string prevLevelStar = $"{gMain.LevelHaulage[gMain.CurrentHaulageLevel - 1].GetStarNum()}";
				string eventName = $"delivery_level{gMain.CurrentHaulageLevel + 1}_start_click";
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("prevLevelstar", prevLevelStar);
				dictionary.Add("coinNum", gMain.CoinNum.ToString());
				TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
				dictionary.Add("fuel", traktorAttribute.iCurrentFuel.ToString());
				dictionary.Add("tractor", $"Traktor{currentCar + 1}");
				FlurryAndroid.logEvent(eventName, dictionary, false);
			}
			else
			{
				string prevLevelStar = "0";
				string eventName = $"delivery_level{gMain.CurrentHaulageLevel + 1}_start_click";
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("prevLevelstar", prevLevelStar);
				dictionary.Add("coinNum", gMain.CoinNum.ToString());
				TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
				dictionary.Add("fuel", traktorAttribute.iCurrentFuel.ToString());
				dictionary.Add("tractor", $"Traktor{currentCar + 1}");
				FlurryAndroid.logEvent(eventName, dictionary, false);
			}
			// levelStart makes OnGUI open the assignment window once the level is in place.
			gMain.levelStart = true;
			Application.LoadLevel("scene01");
			Application.LoadLevelAdditive("ingame_gui_haulage_with_banner");
			gMain.CheckGameMode();
		}
	}

	/// <summary>
	/// Runs once per level load, since it sets bLevelLoaded. It binds the level's windows from the
	/// LevelPanelHelper on Main Camera and hides them, sets the terrain shader and finds the HUD
	/// objects. It then shows the in-game menu and starts the mode.
	/// </summary>
	private void ContinueInit()
	{
		gMain.InitLevel();
		GameObject gameObject = GameObject.Find("Main Camera");
		if (gameObject)
		{
			LevelPanelHelper component = gameObject.GetComponent<LevelPanelHelper>();
			mPauseWindow = component.PauseWindow;
			if (mPauseWindow)
			{
				mPauseWindow.SetActive(false);
			}
			mRestartWindow = component.RestartWindow;
			if (mRestartWindow)
			{
				mRestartWindow.SetActive(false);
			}
			mAssignmentWindow = component.AssigmentWindow;
			if (mAssignmentWindow)
			{
				mAssignmentWindow.SetActive(false);
			}
			mTutorialWindow = component.TutorialWindow;
			if (mTutorialWindow)
			{
				mTutorialWindow.SetActive(false);
			}
			mFuelNeedWindow = component.FuelNeedWindow;
			if (mFuelNeedWindow)
			{
				mFuelNeedWindow.SetActive(false);
			}
			mFuelBuyWindow = component.FuelBuyWindow;
			if (mFuelBuyWindow)
			{
				mFuelBuyWindow.SetActive(false);
			}
			mFinishWindow = component.FinishWindow;
			if (mFinishWindow)
			{
				mFinishWindow.SetActive(false);
			}
			mRestartLevelCargoLost = component.RestartLevelCargoLost;
			if (mRestartLevelCargoLost)
			{
				mRestartLevelCargoLost.SetActive(false);
			}
		}
		// The high-quality setting uses a detail shader with a detail texture tiled 20 by 20;
		// otherwise a plain diffuse shader is used.
		OldHqTerrain = gMain.HqTerrain;
		GameObject terrainObject = GameObject.Find("tractor_terrain1");
		if (gMain.HqTerrain)
		{
			if (terrainObject)
			{
				Shader shader = Shader.Find("Mobile/Diffuse Detail");
				Texture texture = (Texture)Resources.Load("terrain/detailtexture/tractor_detail2");
				terrainObject.renderer.material.shader = shader;
				terrainObject.renderer.material.SetTexture("_Detail", texture);
				terrainObject.renderer.material.SetTextureScale("_Detail", new Vector2(20f, 20f));
			}
		}
		else
		{
			// terrainObject is used here without the null check the HQ branch has.
			Shader shader = Shader.Find("Mobile/Diffuse");
			terrainObject.renderer.material.shader = shader;
		}
		gMain.bLevelLoaded = true;
		fuelButton = GameObject.Find("FuelButton");
		gMain.ShowIngameMenu(true);
		Timer = GameObject.Find("Time");
		TaskCounter = GameObject.Find("MissionCount");
		// GameMode 2 spawns the selected car and restarts. Otherwise the level restarts and
		// resumes, and the finish flags left from the last run are cleared.
		if (gMain.GameMode == 2)
		{
			gMain.InitNewCar(gMain.SelectedCar);
			gMain.Restart();
		}
		else
		{
			gMain.RestartLevel();
			gMain.ResumeGame();
			gMain.bShowTurnFinishedWindow = false;
			gMain.bLevelFinished = false;
			bShowSuccesWindow = false;
		}
		// The new scene's needle starts unrotated, so the applied angle starts from 0 again.
		fuelMutatoAlpha = 0f;
	}

	/// <summary>
	/// Polls for HelpButton, which exists only once the in-game GUI scene has loaded.
	/// </summary>
	private void CheckGuiLoaded()
	{
		GameObject gameObject = GameObject.Find("HelpButton");
		if (gameObject != null)
		{
			ContinueInit();
		}
	}

	/// <summary>
	/// Leaves the restart window without restarting: resumes, hides the window and brings the
	/// in-game menu back.
	/// </summary>
	private void RestartButtonBack()
	{
		gMain.ResumeGame();
		bShowRestartLevel = false;
		mRestartWindow.SetActive(false);
		gMain.ShowIngameMenu(true);
	}

	/// <summary>
	/// Restarts the level. It closes both restart windows, clears the cargo-lost flag, logs the
	/// run's time band and resets the hook counters, then restarts and resumes.
	/// </summary>
	private void RestartLevelButton()
	{
		bShowRestartLevel = false;
		mRestartWindow.SetActive(false);
		gMain.bRestartLevel = false;
		mRestartLevelCargoLost.SetActive(false);
		gMain.bMainMenu = false;
		int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds2);
		string timeBand = "";
		if (totalSeconds <= 10)
		{
			timeBand = "10 mp";
		}
		if (totalSeconds > 10 && totalSeconds <= 20)
		{
			timeBand = "20 mp";
		}
		if (totalSeconds > 20 && totalSeconds <= 30)
		{
			timeBand = "30 mp";
		}
		if (totalSeconds > 30 && totalSeconds <= 40)
		{
			timeBand = "40 mp";
		}
		if (totalSeconds > 40 && totalSeconds <= 50)
		{
			timeBand = "50 mp";
		}
		if (totalSeconds > 50 && totalSeconds <= 60)
		{
			timeBand = "60 mp";
		}
		if (totalSeconds > 60 && totalSeconds <= 70)
		{
			timeBand = "70 mp";
		}
		if (totalSeconds > 70 && totalSeconds <= 80)
		{
			timeBand = "80 mp";
		}
		if (totalSeconds > 80 && totalSeconds <= 90)
		{
			timeBand = "90 mp";
		}
		if (totalSeconds > 90 && totalSeconds <= 100)
		{
			timeBand = "100 mp";
		}
		if (totalSeconds > 100 && totalSeconds <= 110)
		{
			timeBand = "110 mp";
		}
		if (totalSeconds > 110 && totalSeconds <= 120)
		{
			timeBand = "120 mp";
		}
		if (totalSeconds > 120 && totalSeconds <= 130)
		{
			timeBand = "130 mp";
		}
		if (totalSeconds > 130 && totalSeconds <= 140)
		{
			timeBand = "140 mp";
		}
		if (totalSeconds > 140 && totalSeconds <= 150)
		{
			timeBand = "150 mp";
		}
		if (totalSeconds > 150 && totalSeconds <= 200)
		{
			timeBand = "200 mp";
		}
		if (totalSeconds > 200 && totalSeconds <= 250)
		{
			timeBand = "250 mp";
		}
		if (totalSeconds > 250 && totalSeconds <= 300)
		{
			timeBand = "300 mp";
		}
		if (totalSeconds > 300 && totalSeconds <= 350)
		{
			timeBand = "350 mp";
		}
		if (totalSeconds > 350 && totalSeconds <= 400)
		{
			timeBand = "400 mp";
		}
		if (totalSeconds > 400 && totalSeconds <= 450)
		{
			timeBand = "450 mp";
		}
		if (totalSeconds > 450 && totalSeconds <= 500)
		{
			timeBand = "500 mp";
		}
		if (totalSeconds > 500)
		{
			timeBand = "500+ mp";
		}
		if (gMain.GameMode == 2)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("Elapsed_Time", timeBand);
			string value3 = $"Traktor{currentCar + 1}";
			dictionary.Add("Traktor", value3);
			FlurryAndroid.logEvent("practice_restart", dictionary, false);
		}
		if (gMain.GameMode == 1)
		{
			Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
			dictionary2.Add("Elapsed_Time", timeBand);
			dictionary2.Add("Hooked_up", gMain.hooked_up.ToString());
			FlurryAndroid.logEvent("delivery_restart", dictionary2, false);
		}
		gMain.hooked_down = 0;
		gMain.hooked_up = 0;
		bShowRestartLevel = false;
		gMain.ShowIngameMenu(true);
		gMain.RestartLevel();
		gMain.ResumeGame();
	}

	/// <summary>
	/// Closes the pause window and resumes play.
	/// </summary>
	private void PauseButoonCancel()
	{
		gMain.ResumeGame();
		bShowPauseWindow = false;
		gMain.ShowIngameMenu(true);
		mPauseWindow.SetActive(false);
	}

	/// <summary>
	/// Leaves for the main menu. It logs and makes interstitial requests by mode plus a general
	/// one, detaches the cargo and resets the hook counters. It then reduces the screen stack to
	/// the single main-menu entry before loading the MainMenu scene.
	/// </summary>
	private void PauseButoonMainMenu()
	{
		int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds2);
		string timeBand = "";
		if (totalSeconds <= 10)
		{
			timeBand = "10 mp";
		}
		if (totalSeconds > 10 && totalSeconds <= 20)
		{
			timeBand = "20 mp";
		}
		if (totalSeconds > 20 && totalSeconds <= 30)
		{
			timeBand = "30 mp";
		}
		if (totalSeconds > 30 && totalSeconds <= 40)
		{
			timeBand = "40 mp";
		}
		if (totalSeconds > 40 && totalSeconds <= 50)
		{
			timeBand = "50 mp";
		}
		if (totalSeconds > 50 && totalSeconds <= 60)
		{
			timeBand = "60 mp";
		}
		if (totalSeconds > 60 && totalSeconds <= 70)
		{
			timeBand = "70 mp";
		}
		if (totalSeconds > 70 && totalSeconds <= 80)
		{
			timeBand = "80 mp";
		}
		if (totalSeconds > 80 && totalSeconds <= 90)
		{
			timeBand = "90 mp";
		}
		if (totalSeconds > 90 && totalSeconds <= 100)
		{
			timeBand = "100 mp";
		}
		if (totalSeconds > 100 && totalSeconds <= 110)
		{
			timeBand = "110 mp";
		}
		if (totalSeconds > 110 && totalSeconds <= 120)
		{
			timeBand = "120 mp";
		}
		if (totalSeconds > 120 && totalSeconds <= 130)
		{
			timeBand = "130 mp";
		}
		if (totalSeconds > 130 && totalSeconds <= 140)
		{
			timeBand = "140 mp";
		}
		if (totalSeconds > 140 && totalSeconds <= 150)
		{
			timeBand = "150 mp";
		}
		if (totalSeconds > 150 && totalSeconds <= 200)
		{
			timeBand = "200 mp";
		}
		if (totalSeconds > 200 && totalSeconds <= 250)
		{
			timeBand = "250 mp";
		}
		if (totalSeconds > 250 && totalSeconds <= 300)
		{
			timeBand = "300 mp";
		}
		if (totalSeconds > 300 && totalSeconds <= 350)
		{
			timeBand = "350 mp";
		}
		if (totalSeconds > 350 && totalSeconds <= 400)
		{
			timeBand = "400 mp";
		}
		if (totalSeconds > 400 && totalSeconds <= 450)
		{
			timeBand = "450 mp";
		}
		if (totalSeconds > 450 && totalSeconds <= 500)
		{
			timeBand = "500 mp";
		}
		if (totalSeconds > 500)
		{
			timeBand = "500+ mp";
		}
		if (gMain.GameMode == 2)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("Elapsed_Time", timeBand);
			string value3 = $"Traktor{currentCar + 1}";
			dictionary.Add("Traktor", value3);
			FlurryAndroid.logEvent("practice_mainmenu", dictionary, false);
			gMain.bIntersitialShowed = true;
			gMain.ShowAdmobIntersitial("practice_mainmenu");
		}
		if (gMain.GameMode == 1)
		{
			Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
			dictionary2.Add("Elapsed_Time", timeBand);
			dictionary2.Add("Hooked_up", gMain.hooked_up.ToString());
			FlurryAndroid.logEvent("delivery_mainmenu", dictionary2, false);
			gMain.bIntersitialShowed = true;
			gMain.ShowAdmobIntersitial("delivery_mainmenu");
		}
		gMain.ShowAdmobIntersitial("PauseMenuReq");
		gMain.UnJoinCargo();
		gMain.hooked_down = 0;
		gMain.hooked_up = 0;
		bShowPauseWindow = false;
		// Resetting the stack means the next Back or Escape starts from the main menu.
		stateIndex = 0;
		stateManager[stateIndex] = 2;
		gMain.bGoMainMenu = true;
		Application.LoadLevel("MainMenu");
		gMain.bMainMenu = true;
	}

	/// <summary>
	/// Pushes the garage (0) from the level selector.
	/// </summary>
	private void LevelSelectorNextButton()
	{
		gMain.OldState = stateManager[stateIndex];
		stateIndex++;
		stateManager[stateIndex] = 0;
		gMain.GameState = stateManager[stateIndex];
	}

	/// <summary>
	/// Starts play after the assignment. It logs the level, enables cargo checks, hides the window,
	/// restores the menu and starts the timer. On level index 0 it also turns the tutorial on.
	/// </summary>
	private void AssignmentButtonOk()
	{
		string value = $"actual_cargo_level{gMain.CurrentHaulageLevel + 1}";
		FlurryAndroid.logEvent(value, false);
		gMain.bEnableCheckCargo = true;
		bShowAssignment = false;
		mAssignmentWindow.SetActive(false);
		gMain.ShowIngameMenu(true);
		gMain.bEnableTimer = true;
		gMain.ResumeGame();
		if (gMain.CurrentHaulageLevel == 0)
		{
			bShowTutorialWindow = true;
		}
	}

	/// <summary>
	/// Turns the tutorial off by clearing bShowHelpScreen, which OnGUI requires before showing a
	/// page.
	/// </summary>
	private void TutorialButtonCancel()
	{
		gMain.ResumeGame();
		gMain.bShowHelpScreen = false;
		gMain.ShowIngameMenu(true);
	}

	/// <summary>
	/// Moves to page 1 with oldTutorialPage at 0, so the two differ and OnGUI shows page 1.
	/// </summary>
	private void TutorialFirstOk()
	{
		gMain.ResumeGame();
		gMain.tutorialPage = 1;
		gMain.oldTutorialPage = 0;
		gMain.ShowIngameMenu(true);
	}

	/// <summary>
	/// Marks the current page as seen, which hides the window on the next pass.
	/// </summary>
	private void TutorialOk()
	{
		gMain.ResumeGame();
		gMain.oldTutorialPage = gMain.tutorialPage;
		gMain.ShowIngameMenu(true);
	}

	/// <summary>
	/// Buys a full tank for 10 coins per unit of capacity and needs strictly more coins than the
	/// price: a 50-unit tank costs 500 and needs at least 501. With too few coins nothing happens.
	/// </summary>
	private void RefillButton()
	{
		int refillPrice = gMain.Traktors[gMain.SelectedCar].iMaxFuel * 10;
		if (gMain.CoinNum > refillPrice)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("coinNum", gMain.CoinNum.ToString());
			string value = $"Traktor{currentCar + 1}";
			dictionary.Add("Traktor", value);
			FlurryAndroid.logEvent("fuel_purchased", dictionary, false);
			gMain.SpendTapPoints(refillPrice);
			if (gMain.GameMode == 1)
			{
				gMain.Traktors[gMain.SelectedCar].resetFuelParams();
			}
			else
			{
				gMain.Traktors[gMain.SelectedCar].resetFuelParams();
			}
			bShowFuelOopsMessage = false;
			bShowedGetFuelButNotBuyedCoin = false;
			mFuelBuyWindow.SetActive(false);
			gMain.ShowIngameMenu(true);
		}
	}

	/// <summary>
	/// Pays out and leaves the level. It recomputes the reward as ShowSuccesWindow does, logs it,
	/// submits the time and awards the coins. It then stores the stars, unlocks the next level,
	/// cleans up the level, pops two screens and loads the MainMenu scene.
	/// </summary>
	private void FinishWindowOK()
	{
		bShowSuccesWindow = false;
		long calcSec = 0L;
		string text = string.Empty;
		int maxCargoInLevel = gMain.LevelHaulage[gMain.CurrentHaulageLevel].MaxCargoInLevel;
		int lostCargoInLevel = gMain.LevelHaulage[gMain.CurrentHaulageLevel].LostCargoInLevel;
		int fullCargoCoins = (maxCargoInLevel - lostCargoInLevel) * gMain.LevelHaulage[gMain.CurrentHaulageLevel].reward_fully_coins;
		int lostCargoCoins = lostCargoInLevel * gMain.LevelHaulage[gMain.CurrentHaulageLevel].reward_coins;
		int totalSeconds = Mathf.CeilToInt((float)gMain.restSeconds);
		int starNum = 0;
		if (gMain.LevelHaulage[gMain.CurrentHaulageLevel].actRevardType == 0)
		{
			int seconds = totalSeconds % 60;
			int minutes = totalSeconds / 60 % 60;
			int hours = totalSeconds / 60 / 60 % 24;
			// Only the time rating sets calcSec, so the score submitted for a cargo-rated level is
			// 0.
			calcSec = totalSeconds;
			text = $"{hours:00}:{minutes:00}:{seconds:00}";
			DateTime time = DateTime.Parse(text);
			starNum = gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetRewardStarsNumInTime(time);
		}
		else
		{
			starNum = gMain.LevelHaulage[gMain.CurrentHaulageLevel].GetRewardStarsNumInCar(maxCargoInLevel - lostCargoInLevel);
		}
		int starBonus = 0;
		if (starNum == 3)
		{
			starBonus = 1000;
		}
		if (starNum == 2)
		{
			starBonus = 500;
		}
		if (starNum == 1)
		{
			starBonus = 200;
		}
		string timeBand = string.Empty;
		if (totalSeconds <= 10)
		{
			timeBand = "10 mp";
		}
		if (totalSeconds > 10 && totalSeconds <= 20)
		{
			timeBand = "20 mp";
		}
		if (totalSeconds > 20 && totalSeconds <= 30)
		{
			timeBand = "30 mp";
		}
		if (totalSeconds > 30 && totalSeconds <= 40)
		{
			timeBand = "40 mp";
		}
		if (totalSeconds > 40 && totalSeconds <= 50)
		{
			timeBand = "50 mp";
		}
		if (totalSeconds > 50 && totalSeconds <= 60)
		{
			timeBand = "60 mp";
		}
		if (totalSeconds > 60 && totalSeconds <= 70)
		{
			timeBand = "70 mp";
		}
		if (totalSeconds > 70 && totalSeconds <= 80)
		{
			timeBand = "80 mp";
		}
		if (totalSeconds > 80 && totalSeconds <= 90)
		{
			timeBand = "90 mp";
		}
		if (totalSeconds > 90 && totalSeconds <= 100)
		{
			timeBand = "100 mp";
		}
		if (totalSeconds > 100 && totalSeconds <= 110)
		{
			timeBand = "110 mp";
		}
		if (totalSeconds > 110 && totalSeconds <= 120)
		{
			timeBand = "120 mp";
		}
		if (totalSeconds > 120 && totalSeconds <= 130)
		{
			timeBand = "130 mp";
		}
		if (totalSeconds > 130 && totalSeconds <= 140)
		{
			timeBand = "140 mp";
		}
		if (totalSeconds > 140 && totalSeconds <= 150)
		{
			timeBand = "150 mp";
		}
		if (totalSeconds > 150 && totalSeconds <= 200)
		{
			timeBand = "200 mp";
		}
		if (totalSeconds > 200 && totalSeconds <= 250)
		{
			timeBand = "250 mp";
		}
		if (totalSeconds > 250 && totalSeconds <= 300)
		{
			timeBand = "300 mp";
		}
		if (totalSeconds > 300 && totalSeconds <= 350)
		{
			timeBand = "350 mp";
		}
		if (totalSeconds > 350 && totalSeconds <= 400)
		{
			timeBand = "400 mp";
		}
		if (totalSeconds > 400 && totalSeconds <= 450)
		{
			timeBand = "450 mp";
		}
		if (totalSeconds > 450 && totalSeconds <= 500)
		{
			timeBand = "500 mp";
		}
		if (totalSeconds > 500)
		{
			timeBand = "500+ mp";
		}
		string value = $"delivery_level{gMain.CurrentHaulageLevel + 1}_finished";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("starNum", starNum.ToString());
		dictionary.Add("time", timeBand);
		TraktorAttribute traktorAttribute = gMain.Traktors[gMain.SelectedCar];
		dictionary.Add("fuel", traktorAttribute.iCurrentFuel.ToString());
		dictionary.Add("tractor", $"Traktor{currentCar + 1}");
		FlurryAndroid.logEvent(value, dictionary, false);
		gMain.SubmitHiScore(gMain.CurrentHaulageLevel, calcSec);
		gMain.AwardTapPoints(fullCargoCoins + lostCargoCoins + starBonus);
		gMain.LevelHaulage[gMain.CurrentHaulageLevel].SetStarNum(starNum);
		// With 2 or more stars, the next level unlocks and takes over the selection. This applies
		// only below index 29, so level index 29 unlocks nothing after it.
		if (gMain.CurrentHaulageLevel < 29 && starNum >= 2)
		{
			gMain.LevelHaulage[gMain.CurrentHaulageLevel + 1].SetUnlockState(newState: true);
			gMain.LevelHaulage[gMain.CurrentHaulageLevel + 1].SetSelectionState(newState: true);
			gMain.LevelHaulage[gMain.CurrentHaulageLevel].SetSelectionState(newState: false);
		}
		gMain.DeletePlayerCar();
		gMain.DeleteScenarioObjects();
		bPlayedSuccesAudio = false;
		LevelOverSound.Stop();
		LevelOverCoin.Stop();
		bShowPlayhaven = false;
		gMain.bLevelFinished = false;
		gMain.bCargoJoined = false;
		DropPLayhavenSuccesPlacement();
		// Pops two screens. On the path main menu, mode screen, level selector, garage, in game
		// (2, 5, 6, 0, 1, top at 4), this lands at index 2, the level selector.
		gMain.OldState = stateManager[stateIndex];
		stateIndex--;
		stateIndex--;
		gMain.GameState = stateManager[stateIndex];
		gMain.TempGameState = -1;
		fuelMutatoAlpha = 0f;
		// Reports a completed action to TapjoyPlugin when the finished level's 1-based number is
		// 2, 3 or 4.
		if (gMain.CurrentHaulageLevel + 1 == 2)
		{
			TapjoyPlugin.ActionComplete("TAPJOY_ACTION_ID_LEVEL_2");
		}
		if (gMain.CurrentHaulageLevel + 1 == 3)
		{
			TapjoyPlugin.ActionComplete("TAPJOY_ACTION_ID_LEVEL_3");
		}
		if (gMain.CurrentHaulageLevel + 1 == 4)
		{
			TapjoyPlugin.ActionComplete("TAPJOY_ACTION_ID_LEVEL_4");
		}
		Application.LoadLevel("MainMenu");
		gMain.bMainMenu = true;
	}
}
