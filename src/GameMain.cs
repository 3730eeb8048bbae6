/*
 * Keeps one GameMain object alive across scene loads and uses it to drive the menu screens,
 * in-level play, the save file, ads, analytics and in-app purchases. Every Update calls
 * CheckGameMode, which reacts only when GameState changes: it switches MainMenuHelper panels and
 * saves. Once bLevelLoaded is set, Update and LateUpdate poll the touch-button flags and run the
 * joining and unjoining of utPropList objects to the player car. In GameMode 1 they also drive the
 * checker flags and the turn flow through the current LevelHaulage entry. Save writes a fixed
 * binary layout that Load reads back in the same order, while the plugin event handlers adjust
 * CoinNum, bCoinBuyed and the banner flags.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Holds the whole game state. Scene objects are looked up by name, so every name used with
/// GameObject.Find below must exist in the loaded scene at the moment it is used.
/// </summary>
public class GameMain : MonoBehaviour
{
	/// <summary>
	/// SubmitHiScore indexes these ids from zero, so level 0 reports to LEVEL_1 and level 14 to
	/// LEVEL_15.
	/// </summary>
	public const string LEADERBOARD_ID_LEVEL_1 = "farmdriver_board_id_level_1";
	public const string LEADERBOARD_ID_LEVEL_2 = "farmdriver_board_id_level_2";
	public const string LEADERBOARD_ID_LEVEL_3 = "farmdriver_board_id_level_3";
	public const string LEADERBOARD_ID_LEVEL_4 = "farmdriver_board_id_level_4";
	public const string LEADERBOARD_ID_LEVEL_5 = "farmdriver_board_id_level_5";
	public const string LEADERBOARD_ID_LEVEL_6 = "farmdriver_board_id_level_6";
	public const string LEADERBOARD_ID_LEVEL_7 = "farmdriver_board_id_level_7";
	public const string LEADERBOARD_ID_LEVEL_8 = "farmdriver_board_id_level_8";
	public const string LEADERBOARD_ID_LEVEL_9 = "farmdriver_board_id_level_9";
	public const string LEADERBOARD_ID_LEVEL_10 = "farmdriver_board_id_level_10";
	public const string LEADERBOARD_ID_LEVEL_11 = "farmdriver_board_id_level_11";
	public const string LEADERBOARD_ID_LEVEL_12 = "farmdriver_board_id_level_12";
	public const string LEADERBOARD_ID_LEVEL_13 = "farmdriver_board_id_level_13";
	public const string LEADERBOARD_ID_LEVEL_14 = "farmdriver_board_id_level_14";
	public const string LEADERBOARD_ID_LEVEL_15 = "farmdriver_board_id_level_15";
	
	public float CamCullDistances = 10f;

	public bool bMainMenu = true;
	
	/// <summary>
	/// Starts at 5000 until Load replaces it with the saved value. It is later changed by
	/// AwardTapPoints, SpendTapPoints and the Tapjoy points sync in HandleGetTapPointsSucceeded.
	/// </summary>
	public int CoinNum = 5000;
	public int capturedCoin=0;

	/// <summary>
	/// Holds -1 while nothing is attached to the car. Otherwise it is the utPropList index of the
	/// attached object, written by TriggerEnter and cleared by UnJoinCargo and Restart.
	/// </summary>
	int LastDestroyObject = -1;

	public int OldState = -1;
	/// <summary>
	/// Codes handled in CheckGameMode: 0 garage, 1 in level, 2 main menu, 3 options, 4 coin shop, 5
	/// mode selector, 6 level selector, 7 and 8 save only, 11 credits. OnApplicationPause also
	/// names 999. TempGameState holds the last handled value, and its -1 start makes the first
	/// CheckGameMode call act.
	/// </summary>
	public int GameState = 2;
	public int TempGameState = -1;
	/// <summary>
	/// GameMode 1 runs the LevelHaulage turn logic with the checker flags and restSeconds. GameMode
	/// 2 leaves released objects kinematic until the car is far away and counts restSeconds2.
	/// </summary>
	public int GameMode = 2;
	/// <summary>
	/// InitGameLevels builds this many descriptors per list. The relock loop in Load touches
	/// indices 15 to 29, so this value must stay at least 30.
	/// </summary>
	public int LevelNumPerGameMode = 30;
	public bool levelStart = true;
	
	/// <summary>
	/// Set to true while a turn is running. LateUpdate sets it to false when the target is reached
	/// with the cargo released, and on the following frame it resets the checkers, calls FinishTurn
	/// and sets it back to true. TriggerEnter ignores joins while it is false.
	/// </summary>
	private bool bNewTurn = true;
	public bool bEnableCheckJoin = true;
	
	float connectAlpha = 1;
	
	public bool bShowHelpScreen = true;
	
	public int oldTutorialPage = -1;
	
	/// <summary>
	/// Both volumes use a 0-100 scale. setSoundValue divides by 100, so the default 20 gives an
	/// AudioSource volume of 0.2 and 80 gives 0.8.
	/// </summary>
	public double SoundFxValue = 20;
	public double MusicValue = 80;
	
			
	public bool enableBanner = true;
	
	/// <summary>
	/// Only carried through the save file by Save and Load.
	/// </summary>
	public double LowPassKernelWidthInSeconds = 1f;
	
	public float dDeviceOrientetion = -1;
	
	public bool HqTerrain = true;

	public MainMenuHelper MH;
	
	public bool newPracticeShowed = false;
	
	/// <summary>
	/// The single surviving GameMain. Awake destroys any later copy, and OnDisable checks it before
	/// ending the analytics session.
	/// </summary>
	private static GameMain instance;
	
	public bool bOptionsOpened;
	
	public bool bLevelLoaded = false;
	
	//buttons in ingame menu
	public bool bGasButtonPessed = false;
	/// <summary>
	/// All four flags are set and cleared by the Pressed/Released message handlers near the end of
	/// the class. HandleTouch reads them every frame, and ShowIngameMenu clears them so a held
	/// button does not carry across a menu toggle.
	/// </summary>
	public bool bBrakeButtonPressed = false;
	public bool bLeftButtonPressed = false;
	public bool bRightButtonPressed = false;
	
	/// <summary>
	/// Converts each GUITexture control into a screen-pixel hit rectangle. The transform position
	/// is a 0-1 screen fraction, so it is scaled by the screen size, offset by pixelInset, and
	/// grown by 10 pixels in each dimension. For example, x 0.8 on a 1280 wide screen gives 1024;
	/// an inset x of -50 and width 100 then gives a rect starting at 974, 110 wide.
	/// </summary>
	public void InitRects(){
		GameObject obj;
		Rect texturePixels;
		Vector3 texturePosition;

		obj = GameObject.Find("iranyitonyil_gas");
		texturePixels = obj.guiTexture.pixelInset;
		texturePosition = new Vector3(obj.guiTexture.transform.position.x, obj.guiTexture.transform.position.y, obj.guiTexture.transform.position.z);
		texturePosition.x = Screen.width*texturePosition.x;
		texturePosition.y = Screen.height*texturePosition.y;

		gasRect= new Rect(texturePosition.x+texturePixels.x, texturePosition.y+texturePixels.y, texturePixels.width+10,texturePixels.height+10);
	
		obj = GameObject.Find("iranyitonyil_brake");
		texturePixels = obj.guiTexture.pixelInset;
		texturePosition = new Vector3(obj.guiTexture.transform.position.x, obj.guiTexture.transform.position.y, obj.guiTexture.transform.position.z);
		texturePosition.x = Screen.width*texturePosition.x;
		texturePosition.y = Screen.height*texturePosition.y;

		brakeRect = new Rect(texturePosition.x+texturePixels.x, texturePosition.y+texturePixels.y, texturePixels.width+10,texturePixels.height+10);
		
		//only when we are in delivery mode
		if(!bEnableAccelerator)
		{
			// The four names are tried in order. One of them must be present, because obj is used
			// below without a further null check.
			obj = GameObject.Find("iranyitonyil_balra");
			if(obj==null)
				obj = GameObject.Find("iranyitonyil_balra1");
			if(obj==null)
				obj = GameObject.Find("iranyitonyil_balra2");
			if(obj==null)
				obj = GameObject.Find("iranyitonyil_balra3");

			texturePixels = obj.guiTexture.pixelInset;
			texturePosition = new Vector3(obj.guiTexture.transform.position.x, obj.guiTexture.transform.position.y, obj.guiTexture.transform.position.z);
			texturePosition.x = Screen.width*texturePosition.x;
			texturePosition.y = Screen.height*texturePosition.y;
	
			leftRect = new Rect(texturePosition.x+texturePixels.x, texturePosition.y+texturePixels.y, texturePixels.width+10,texturePixels.height+10);
	
			obj = GameObject.Find("iranyitonyil_jobbra");
			if(obj==null)
				obj = GameObject.Find("iranyitonyil_jobbra1");
			if(obj==null)
				obj = GameObject.Find("iranyitonyil_jobbra2");
			if(obj==null)
				obj = GameObject.Find("iranyitonyil_jobbra3");

			texturePixels = obj.guiTexture.pixelInset;
			texturePosition = new Vector3(obj.guiTexture.transform.position.x, obj.guiTexture.transform.position.y, obj.guiTexture.transform.position.z);
			texturePosition.x = Screen.width*texturePosition.x;
			texturePosition.y = Screen.height*texturePosition.y;
	
			rightRect = new Rect(texturePosition.x+texturePixels.x, texturePosition.y+texturePixels.y, texturePixels.width+10,texturePixels.height+10);
		}
		else
		{
			// With the accelerator enabled there are no left/right buttons, so both rects are
			// zero-sized and contain no point.
			leftRect = new Rect(0,0,0,0);
			rightRect = new Rect(0,0,0,0);
		}
	}
	
	/// <summary>
	/// These rectangles are written only by InitRects.
	/// </summary>
	Rect gasRect;
	Rect brakeRect;
	Rect leftRect;
	Rect rightRect;
	
	public float AcceleratorValue = 0;
	
	/// <summary>
	/// Set by the first InitLevel call so that utPropList and the two checkers are built only once
	/// per run. RestartLevel and InitNewCar also test it to decide whether to snapshot the current
	/// PlayerCar transform into lastCarPos/latCarRot.
	/// </summary>
	public bool bfirstInit = false;
	
	/// <summary>
	/// Written by DeletePlayerCar before the car is destroyed, and by RestartLevel/InitNewCar once
	/// bfirstInit is set. Both later reapply it to the PlayerCar transform.
	/// </summary>
	public Vector3 lastCarPos = Vector3.zero;
	public Quaternion latCarRot = Quaternion.identity;
	
	public GameObject A_TargetFinish = null;
	public GameObject Chechker = null;
	
	Vector3 oldCarPos;
	GameObject playerCar;
	GameObject mainCam;
	
	GameObject TraktorTerrain;
	
	GameObject MainMusic;
	
	/// <summary>
	/// Created by InitLevel. The Trigger*Car methods fill checkerTraki and the Trigger*UT methods
	/// fill checkerUt, and CheckTargetFinished reads checkerTraki, so none of these may run before
	/// the first InitLevel.
	/// </summary>
	public ColliderFlag checkerTraki;
	public ColliderFlag checkerUt;
	
	GameObject IngameGui = null;
	GameObject IngameGuiHaulage = null;
	GameObject IngameGuiHaulageBanner = null;
	GameObject IngameGuiPractice = null;
	GameObject IngameGuiPractice1 = null;
	GameObject GarageGui = null;
	GameObject TargetArrow;
		
	
	GameObject MainMenuGui = null;
		
	GameObject OptionsMenuGui = null;
	GameObject CoinShopMenuGui = null;
	GameObject PlayScreenGui = null;
	GameObject PlayScreen01Gui = null;
	GameObject PlayScreen01Gui_iphone = null;
	
	GameObject LeftButtonPractice;
	GameObject RightButtonPractice;
	
	GameObject LeftButtonDelivery;
	GameObject RightButtonDelivery;
	
	GameObject LeftButtonPractice1;
	GameObject RightButtonPractice1;
	
	GameObject LeftButtonDelivery1;
	GameObject RightButtonDelivery1;

	/// <summary>
	/// One CarProperties per joinable object, in the fixed order of InitLevel. LastDestroyObject
	/// stores positions in this list, so reordering entries changes which object an index means.
	/// </summary>
	List<CarProperties> utPropList = new List<CarProperties>();
	GameObject soloCar;
	
	public PlayerCar pcarSc;
	
	string LastUtanfutoName;
	
	Vector3 PlayerCarInitPos;

	/// <summary>
	/// Set by UnJoinCargo to the attached copy it is replacing. The end of LateUpdate destroys it
	/// and clears the field.
	/// </summary>
	GameObject destroyableObject;
	
	/// <summary>
	/// True while attached and also just after a release. Update clears it only after the car moves
	/// more than 2.8 units from oldCarPos, and TriggerEnter refuses to join while it is true, so a
	/// freshly released object cannot re-attach at once.
	/// </summary>
	bool bJoined = false;
	
	public bool isInitPlayerCar = false;
	
	public int SelectedCar = 0;
	public int CurrentHaulageLevel = 0;
	public int CurrentSkillFullLevel = 0;
	public List<LevelDescriptor> LevelHaulage = new List<LevelDescriptor>();
	public List<LevelDescriptor> LevelSkillFull = new List<LevelDescriptor>();
	
	public List<TraktorAttribute> Traktors = new List<TraktorAttribute>();
	public List<TraktorAttribute> TraktorsPractice = new List<TraktorAttribute>();
	
	public List<string> ModeDescriptor = new List<string>();
	public List<string> GameModeNames = new List<string>();

	/// <summary>
	/// Ten slots where 1 means owned. InitBuyedTractorArray marks slot 0, and Load then overwrites
	/// all ten from the file.
	/// </summary>
	public int[] buyedTractor;
	
	public bool TargetFinished=false;
	
	public bool bLevelFinished = false;
	
	public bool bIngameMenuActive = false;
	
	bool bPause = false;
	
	public bool bCargoJoined = false;

	bool bTargetOkSoundPlayed = false;
	
	GameObject CargoUnJoinerButton;
	GameObject CargoUnJoinerButton1;
	GameObject CargoUnJoinerButton2;
	GameObject CargoUnJoinerButton_iphone;
	
	GameObject HelpButton;
	GameObject HelpButton_iphone;
	
	Vector3 unjoinedCarPos;
	
	public bool bRestartLevel = false;
	
	public bool bEnableCheckCargo = false;
	
	public bool bShowTurnFinishedWindow = false;
	
	/// <summary>
	/// Seconds accumulated while bEnableTimer is set: restSeconds in GameMode 1 and restSeconds2 in
	/// GameMode 2. RestartLevel zeroes both.
	/// </summary>
	public double restSeconds = 0;
	public double restSeconds2 = 0;
	
	float nextTurn_time = 0;
	
	public bool bEnableTimer = false;
	
	bool bconnectAlphaUp = false;
	bool bTraktorInPos=false;
	
	
	public bool bGoMainMenu = false;
	
	public bool bGuiMainAwaked = false;
	
	public bool bGameStart = false;
	
	public bool bGasPressed=false;
	
	public AudioSource ConnectSound;
	
	
	public int tutorialPage = 0;
	
	public bool bCoinBuyed = false;
	public bool bShowFuelEmpty = false;

	public bool OfDasboardStarted=false;

	public bool bUnlimitedFuel=false;
	
	public bool bPlayHavenUpdated=false;
	
	public bool bUpdateScreenShowed=false;
	
	public bool bAppCracked=false;
	
	public bool bEnableAccelerator = false;
	
	
	public GameObject iPad3Gui;
	public GameObject phoneGui;
	
	/// <summary>
	/// Stops the current car through CarControll and then sends OnPauseGame to every GameObject, as
	/// PauseGame does, but leaves bPause untouched. Any exception during the broadcast is
	/// swallowed.
	/// </summary>
	public void StopTractor(){
		if(pcarSc && pcarSc.carObj){
			CarControll	carSc  = pcarSc.carObj.GetComponent<CarControll>();
			carSc.StopTractor();
			
			try
			{
			UnityEngine.Object[] allObjects = FindObjectsOfType (typeof(GameObject));
			foreach (GameObject go in allObjects)
			{
				if (go != null)
				{
					go.SendMessage( "OnPauseGame", SendMessageOptions.DontRequireReceiver);
				}
			}
			}
			catch{}
		}
	}
	
	/// <summary>
	/// Times the interstitial cool-down. While bShowed is set, displayTime grows by the step time
	/// until its ceiling reaches 60, then both reset and ShowAdmobIntersitial may show again.
	/// Because of CeilToInt, 59.01 already rounds to 60, so the reset comes just after 59 seconds.
	/// </summary>
	void FixedUpdate()
	{
		int shownSeconds = Mathf.CeilToInt(displayTime);
		if(bShowed)
		{
			if(shownSeconds < 60)
			{
				displayTime += Time.deltaTime;
			}
			else
			{
				displayTime = 0f;
				bShowed = false;
			}
		}
	}
	
	/// <summary>
	/// Keeps exactly one instance. A copy created by a later scene load destroys itself and stops,
	/// and the first instance survives loads through DontDestroyOnLoad. InitGameLevels must run
	/// before Load, because Load reads one record per existing LevelHaulage entry.
	/// </summary>
	void Awake( )
	{
		if ( instance != null && instance != this )
		{
			Destroy( this.gameObject );
			return;
		}
		
		instance = this;
		DontDestroyOnLoad( gameObject );
		
		Application.targetFrameRate = 60;
		
		GameObject Main_Camera = GameObject.Find("Main Camera");
		if(Main_Camera)
		{
			MH = Main_Camera.GetComponent<MainMenuHelper>();
		}
		
		// Fixed at 20 slots. AddIABValueToDictionary fills them in order through productSize, so
		// more than 20 products would run past the end.
		productIdentifiers =  new string[20];

		utPropList = new List<CarProperties>();
		ModeDescriptor = new List<string>();
		GameModeNames = new List<string>();
		

		LevelHaulage = new List<LevelDescriptor>();
		LevelSkillFull = new List<LevelDescriptor>();
		Traktors = new List<TraktorAttribute>();
		TraktorsPractice = new List<TraktorAttribute>();
		
		buyedTractor = new int [10];
		
		MainMusic = GameObject.Find("MainMusic");
		
		// Load later steps the quality level relative to this starting value according to
		// HqTerrain.
		QualitySettings.SetQualityLevel(0);
		
	
		InitGameLevels();
		
		InitBuyedTractorArray();
	}
	
	/// <summary>
	/// Reads the save file in exactly the order Save writes it: coins, ten tractor flags, four
	/// values per LevelHaulage entry, one fuel double per Traktors entry, two volumes, bCoinBuyed,
	/// a version string, then a version-dependent tail. Without a file it calls Save, which writes
	/// nothing until bGameStart is set. A read error is logged and leaves the fields read so far in
	/// place. initBanner and bSaveLoaded are always reached, and AdwhirlUpdate waits on
	/// bSaveLoaded.
	/// </summary>
	public void Load()
	{
		try
		{
		   FileInfo dataPath = GetPlayerDataFileInfo(); 
		   if (dataPath.Exists)
		   {
				using (BinaryReader r = new BinaryReader(dataPath.OpenRead()))
				{
					CoinNum = r.ReadInt32();
					for(int t=0;t<10;t++)
					{
						buyedTractor[t] = r.ReadInt32();
					}
					// The record count comes from the in-memory list rather than the file, so the
					// list size must match the size it had when the file was written or every
					// later field shifts.
					int count=LevelHaulage.Count;
					for(int i=0;i<count;i++)
					{
						LevelHaulage[i].bSelected = r.ReadBoolean();
						LevelHaulage[i].bOldSelectedSate = r.ReadBoolean();
						LevelHaulage[i].iStarNum = r.ReadInt32();
						LevelHaulage[i].bUnlocked = r.ReadBoolean();
					}
					
					// The same rule applies here: Traktors must hold as many entries as at save
					// time, or the volume and flag reads that follow are misaligned.
					count = Traktors.Count;
					for(int i=0;i<count;i++)
					{
						Traktors[i].iCurrentFuel=(float)r.ReadDouble();
					}
					
					SoundFxValue = r.ReadDouble();
					MusicValue = r.ReadDouble();
					
					bCoinBuyed = r.ReadBoolean();
					// Selects the tail layout. A file marked version 1.2 carries one extra flag,
					// 1.3 carries six values, and 1.4 and 1.5 carry seven. Any other string reads
					// nothing further.
					string version=r.ReadString();
					
					// Files of this version have no bPlayHavenUpdated value, so it is forced to
					// true.
					if(version=="version 1.2")
					{
						bUnlimitedFuel = r.ReadBoolean();
						bPlayHavenUpdated = true;
						
					}
					
					if(version=="version 1.3")
					{
						bUnlimitedFuel = r.ReadBoolean();
						bPlayHavenUpdated = r.ReadBoolean();
						bUpdateScreenShowed=r.ReadBoolean();
						bEnableAccelerator = r.ReadBoolean();
						LowPassKernelWidthInSeconds = r.ReadDouble();
						HqTerrain = r.ReadBoolean();
						// HqTerrain true steps the quality level down and false steps it up, each
						// relative to the level current when Load runs.
						if(HqTerrain){
							QualitySettings.DecreaseLevel();
						}
						else{
							QualitySettings.IncreaseLevel();
						}
						
					}
					
					if(version=="version 1.4")
					{
						bUnlimitedFuel = r.ReadBoolean();
						bPlayHavenUpdated = r.ReadBoolean();
						bUpdateScreenShowed=r.ReadBoolean();
						bEnableAccelerator = r.ReadBoolean();
						LowPassKernelWidthInSeconds = r.ReadDouble();
						HqTerrain = r.ReadBoolean();
						if(HqTerrain){
							QualitySettings.DecreaseLevel();
						}
						else{
							QualitySettings.IncreaseLevel();
						}
						newPracticeShowed=r.ReadBoolean();
						
					}
					
					
					// Any file older than version 1.5 gets entries 15 to 29 relocked and cleared,
					// whatever the file held for them.
					if(version!="version 1.5")
					{
						for(int i=15;i<30;i++)
						{
							LevelHaulage[i].bSelected = false;
							LevelHaulage[i].bOldSelectedSate = false;
							LevelHaulage[i].iStarNum = 0;
							LevelHaulage[i].bUnlocked = false;
						}
					}
					
					if(version=="version 1.5")
					{
						bUnlimitedFuel = r.ReadBoolean();
						bPlayHavenUpdated = r.ReadBoolean();
						bUpdateScreenShowed=r.ReadBoolean();
						bEnableAccelerator = r.ReadBoolean();
						LowPassKernelWidthInSeconds = r.ReadDouble();
						HqTerrain = r.ReadBoolean();
						if(HqTerrain){
							QualitySettings.DecreaseLevel();
						}
						else{
							QualitySettings.IncreaseLevel();
						}
						newPracticeShowed=r.ReadBoolean();
						
					}
					
					// A recorded coin purchase turns the banner off for this run.
					if(bCoinBuyed){
						TSLogger.DEBUG("LOAD", "bCoinBuyed");
						enableBanner = false;
					}

					setSoundValue();
					r.Close();

				}
			}
			else
			{
				Save();
			}
		} 
		catch(Exception e) 
		{
			TSLogger.ERROR("Load Error:", e.Message);
		}
		
		initBanner();
		
		bSaveLoaded = true;
	}

	/// <summary>
	/// Applies MusicValue to MainMusic and SoundFxValue to every other named audio object. Objects
	/// missing from the current scene are skipped, so this must be called again after a scene
	/// brings them in.
	/// </summary>
	public void setSoundValue(){
		
		GameObject musicObject = GameObject.Find("MainMusic");
		//adjust volume of MainMusic
		if (musicObject)
		{
			musicObject.audio.volume = (float)MusicValue / 100.0f;
		}
		
		//adjust volume of MainCamera
		GameObject mainCamera = GameObject.Find("Main Camera");
		if(mainCamera)
		{
			AudioSource cameraAudio=mainCamera.GetComponent<AudioSource>();
			if(cameraAudio)
			{
				cameraAudio.volume = (float)SoundFxValue / 100.0f;
			}
		}
		
		//adjust volume of ConnectSound
		GameObject connectSoundObject = GameObject.Find("ConnectSound");
		if (connectSoundObject){
			connectSoundObject.audio.volume = (float)SoundFxValue / 100.0f;
		}

		//adjust volume of LevelOverSound
		GameObject levelOverSoundObject = GameObject.Find("LevelOverSound");
		if (levelOverSoundObject)
		{
			levelOverSoundObject.audio.volume = (float)SoundFxValue / 100.0f;
		}
		
		//adjust volume of CoinSoundSound
		GameObject coinSoundObject = GameObject.Find("CoinSound");
		if (coinSoundObject)
		{
			coinSoundObject.audio.volume = (float)SoundFxValue / 100.0f;
		}	
		
		//adjust volume of ButtonSound
		GameObject buttonSoundObject = GameObject.Find("buttonSound");
		if (buttonSoundObject)
		{
			buttonSoundObject.audio.volume = (float)SoundFxValue / 100.0f;
		}	
	
	}
	
	/// <summary>
	/// Does nothing until bGameStart is set. The old file is deleted first, so OpenWrite starts
	/// from an empty file. The tail always carries the version 1.5 layout, which matches the last
	/// branch in Load; any field added here needs a matching read there, in the same position.
	/// </summary>
	public void Save()
	{
		if (bGameStart)
		{
			try
			{
			   FileInfo dataPath = GetPlayerDataFileInfo();
			   if (dataPath.Exists)
			   {
			       dataPath.Delete();
			   }
	
			   using (BinaryWriter w = new BinaryWriter (dataPath.OpenWrite()))
			   {
			    	w.Write(CoinNum);
					
					for(int t=0;t<10;t++)
					{
						w.Write(buyedTractor[t]);
					}
					
					int count=LevelHaulage.Count;
					for(int i=0;i<count;i++)
					{
						LevelDescriptor ld=LevelHaulage[i];
						
						w.Write(ld.bSelected);
						w.Write(ld.bOldSelectedSate);
						w.Write(ld.iStarNum);
						w.Write(ld.bUnlocked);
					}
					
					count = Traktors.Count;
					for(int i=0;i<count;i++)
					{
						TraktorAttribute ta=Traktors[i];
						
						// Fuel is stored as a double and Load casts it back to float.
						w.Write((double)ta.iCurrentFuel);
					}
					w.Write(SoundFxValue);
					w.Write(MusicValue);
					
					w.Write(bCoinBuyed);
					string version="version 1.5";
					w.Write(version);
					
					
					w.Write(bUnlimitedFuel);
					w.Write(bPlayHavenUpdated);
					w.Write(bUpdateScreenShowed);
					w.Write(bEnableAccelerator);
					w.Write(LowPassKernelWidthInSeconds);
					w.Write(HqTerrain);
					w.Write(newPracticeShowed);
					
					w.Flush();
			        w.Close();

			   }
	
			} 
			catch(Exception e) 
			{
				TSLogger.ERROR("Save Error:", e.Message);
			}
		}
	}

	/// <summary>
	/// On pause, hides the banner and records the pause. On resume, it refreshes the Tapjoy
	/// balance, restores the banner unless coins were bought, and shows one interstitial if the app
	/// was paused and none was shown since. bIntersitialShowed is then cleared for the next resume.
	/// Both directions save and log the current GameState name.
	/// </summary>
	void OnApplicationPause(bool pause){
		string logEvent="aplication_paused";
		string gameData=string.Empty;
		if(pause){
			Debug.Log("Application paused\n");
			enableBanner = false;
			bAplicationPaused=true;
		}
		else{
			GetPlayerTapPointsTotal();
			Debug.Log("Application activated\n");
			if(!bCoinBuyed)
				enableBanner = true;
			else
				enableBanner = false;
			
			logEvent = "aplication_resumed";
			
			if(!bCoinBuyed){
				if(bAplicationPaused){
					if(!bIntersitialShowed)
						ShowAdmobIntersitial("aplication_resumed");
					bAplicationPaused=false;
				}
				bIntersitialShowed=false;
			}	
		}
		
		Save();
		
		// States without a case here (5, 7, 8, 11 and any other) are logged with an empty gameData
		// string.
		switch(GameState){
			case 999:
				gameData = "NOT YET STARTRED";
				
				break;
			case 0:
				gameData = "GARAGE";
				
				break;
			case 2:
				gameData = "MAIN MENU";
				
				break;
			case 3:
				gameData = "OPTIONS";
				break;
			case 4:
				gameData = "COINSHOP";
				
				break;
			case 6:
				gameData = "LEVEL SELECTOR DELIVERY";
				
				break;
			case 1:
				if(GameMode == 1)
				{
					gameData = "IN GAME PRACTICE";
				}
				if(GameMode == 2)
				{
					gameData = "IN GAME DELIVERY";	
				}
				break;
		}
			
		Dictionary<string, string> dictionary = new Dictionary<string, string>();

		dictionary.Add("GameState" , gameData);
		FlurryAndroid.logEvent(logEvent, dictionary, false);
	}
		
	/// <summary>
	/// Ends the analytics session before the final save.
	/// </summary>
	void OnApplicationQuit(){
		FlurryAndroid.onEndSession();
		Save();
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
	}
	
	/// <summary>
	/// Acts only in GameMode 1. It records which of Plane and Wall01-Wall04 the car is touching,
	/// and TriggerExitCar clears the same flags. CheckTargetFinished needs Plane set and all four
	/// walls clear.
	/// </summary>
	public void TriggerEnterCar(Collider other)
	{
		if(GameMode == 1)
		{
			if(other.name == "Plane")
			{
				checkerTraki.PlaneCollider = true;
			}
			
			if(other.name == "Wall01")
			{
				checkerTraki.Wall01Collider = true;
			}
			if(other.name == "Wall02")
			{
				checkerTraki.Wall02Collider = true;
			}
			if(other.name == "Wall03")
			{
				checkerTraki.Wall03Collider = true;
			}
			if(other.name == "Wall04")
			{
				checkerTraki.Wall04Collider = true;
			}
		}
	}
	
	
	public void TriggerExitCar(Collider other)
	{
		if(GameMode == 1)
		{
			if(other.name == "Plane")
			{
				checkerTraki.PlaneCollider = false;
			}
						
			if(other.name == "Wall01")
			{
				checkerTraki.Wall01Collider = false;
			}
			if(other.name == "Wall02")
			{
				checkerTraki.Wall02Collider = false;
			}
			if(other.name == "Wall03")
			{
				checkerTraki.Wall03Collider = false;
			}
			if(other.name == "Wall04")
			{
				checkerTraki.Wall04Collider = false;
			}
		}
	}
	
	public void TriggerStayCar(Collider other)
	{
	}

	
	/// <summary>
	/// Flags are set only while something is attached. TriggerExitUT clears them whatever the join
	/// state, so a release mid-contact can leave a flag set until the matching exit arrives.
	/// </summary>
	public void TriggerEnterUT(Collider other)
	{
		if(bCargoJoined==false)
			return;
		
		if(GameMode == 1)
		{
			if(other.name=="Plane")
			{
				checkerUt.PlaneCollider=true;
			}
			
			if(other.name == "Wall01")
			{
				checkerUt.Wall01Collider = true;
			}
			if(other.name == "Wall02")
			{
				checkerUt.Wall02Collider = true;
			}
			if(other.name == "Wall03")
			{
				checkerUt.Wall03Collider = true;
			}
			if(other.name == "Wall04")
			{
				checkerUt.Wall04Collider = true;
			}
		}
	}
	
	
	public void TriggerExitUT(Collider other)
	{
		if(GameMode == 1)
		{
			if(other.name=="Plane")
			{
				checkerUt.PlaneCollider=false;
			}
			
			if(other.name == "Wall01")
			{
				checkerUt.Wall01Collider = false;
			}
			if(other.name == "Wall02")
			{
				checkerUt.Wall02Collider = false;
			}
			if(other.name == "Wall03")
			{
				checkerUt.Wall03Collider = false;
			}
			if(other.name == "Wall04")
			{
				checkerUt.Wall04Collider = false;
			}
		}
	}

	/// <summary>
	/// Resets ownership to slot 0 only. Awake calls it before Load, so a missing or unreadable file
	/// leaves just that slot owned.
	/// </summary>
	void InitBuyedTractorArray()
	{
		for(int i=0;i<10;i++)
			buyedTractor[i]=0;
		
		buyedTractor[0]=1;
	}
	
/// <summary>
/// A tractorNum outside 0-9 throws an IndexOutOfRangeException from the array access.
/// </summary>
public bool isTractorBuyed(int tractorNum)
	{
		if(buyedTractor[tractorNum] == 1)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Fills LevelHaulage and LevelSkillFull with LevelNumPerGameMode entries each and passes i+1,
	/// so the values run from 1 to 30. Only the first entry of each list gets the true flags in
	/// Init, and Awake runs it once, so each list ends up with exactly 30 entries.
	/// </summary>
	void InitGameLevels()
	{
		for(int i=0;i<LevelNumPerGameMode;i++)
		{
			LevelDescriptor ld=new LevelDescriptor();
			if(i==0){
				ld.Init(true,(i+1),0,true,0);
			}
			else
				ld.Init(false,(i+1),0,false,0);
			
			LevelHaulage.Add(ld);
		}
		
		for(int i=0;i<LevelNumPerGameMode;i++)
		{
			LevelDescriptor ld=new LevelDescriptor();
			if(i==0)
				ld.Init(true,i+1,0,true,0);
			else
				ld.Init(false,(i+1),0,false,0);
				
			LevelSkillFull.Add(ld);
		}
	}
	
	/// <summary>
	/// Called every Update, it does work only when GameState differs from TempGameState. If MH is
	/// missing it returns before recording the state, so the change is retried next frame. For the
	/// menu states that require bMainMenu, a false flag still records the state, so that state is
	/// not applied until GameState changes again.
	/// </summary>
	public void CheckGameMode()
	{
		if(TempGameState != GameState)
		{
			if(MH==null){
				return;
			}
			TempGameState = GameState;
			switch(GameState)
			{
			
			case 0://		0-GarageMenu
				if (bMainMenu)
				{
					Save();
		
					if(MH==null)
					{
						return;
					}
					
					MH.MainMenu.SetActive(false);
					MH.Credits.SetActive(false);
					MH.Coinshop.SetActive(false);
					MH.GarageMenu.SetActive(true);
					MH.Options.SetActive(false);
					MH.ModeSelector.SetActive(false);
					MH.LevelSelector.SetActive(false);
					MH.GarageCam.SetActive(true);
					MH.LevelTrakiCam.SetActive(false);
					MH.Garage.SetActive(true);
			
					enableBanner = true;
					bEnableCheckJoin = true;
					bJoined = false;
				}
				
						
				break;
			case 2://		2-MainMenu
				if (bMainMenu)
				{
					MH.MainMenu.SetActive(true);
					MH.Credits.SetActive(false);
					MH.Coinshop.SetActive(false);
					MH.GarageMenu.SetActive(false);
					MH.Options.SetActive(false);
					MH.ModeSelector.SetActive(false);
					MH.LevelSelector.SetActive(false);
					MH.GarageCam.SetActive(false);
					MH.LevelTrakiCam.SetActive(false);
					MH.Garage.SetActive(false);
			
					enableBanner = true;
					Save();
				}
				
				break;
			case 3://		MainMenuOptions
				if (bMainMenu)
				{
					Save();
			

					MH.MainMenu.SetActive(false);
					MH.Credits.SetActive(false);
					MH.Coinshop.SetActive(false);
					MH.GarageMenu.SetActive(false);
					MH.Options.SetActive(true);
					MH.ModeSelector.SetActive(false);
					MH.LevelSelector.SetActive(false);
			
					enableBanner = true;
					MH.GarageCam.SetActive(false);
					MH.LevelTrakiCam.SetActive(false);
					MH.Garage.SetActive(false);
				}
				break;
				
			case 4://MainMenuCoinshop
				if (bMainMenu)
				{
					Save();
			

					MH.MainMenu.SetActive(false);
					MH.Credits.SetActive(false);
					MH.Coinshop.SetActive(true);
					MH.GarageMenu.SetActive(false);
					MH.Options.SetActive(false);
					MH.ModeSelector.SetActive(false);
					MH.LevelSelector.SetActive(false);
			
			
					enableBanner = true;
					MH.GarageCam.SetActive(false);
					MH.LevelTrakiCam.SetActive(false);
					MH.Garage.SetActive(false);
					
					FlurryAndroid.logEvent("coinshop_screen", false);
				}
				break;
			case 5:
			case 6://Progresson
				if (bMainMenu)
				{
					Save();
			
					if(GameState == 5)
					{
						MH.MainMenu.SetActive(false);
						MH.Credits.SetActive(false);
						MH.Coinshop.SetActive(false);
						MH.GarageMenu.SetActive(false);
						MH.Options.SetActive(false);
						MH.ModeSelector.SetActive(true);
						MH.LevelSelector.SetActive(false);
			
						enableBanner = true;
						
						MH.GarageCam.SetActive(false);
						MH.LevelTrakiCam.SetActive(false);
						MH.Garage.SetActive(false);
					}
					else if(MH)
					{
						MH.MainMenu.SetActive(false);
						MH.Credits.SetActive(false);
						MH.Coinshop.SetActive(false);
						MH.GarageMenu.SetActive(false);
						MH.Options.SetActive(false);
						MH.ModeSelector.SetActive(false);
						MH.LevelSelector.SetActive(true);
						MH.GarageCam.SetActive(false);
						MH.LevelTrakiCam.SetActive(false);
						MH.Garage.SetActive(false);
				
				
						// Refreshes the level selector buttons from this object's level data each
						// time the selector opens.
						if(MH.LevelSelector)
						{
							LevelSelectorHelper lsh = MH.LevelSelector.GetComponent<LevelSelectorHelper>();
							if(lsh)
							{
								lsh.UpdateButtons(this);
							}
						}
				
						enableBanner = true;
					}
						
					// Opening the level selector always requests an interstitial.
					// ShowAdmobIntersitial then decides, from bCoinBuyed and the cool-down,
					// whether one actually appears.
					if (GameState == 6)
					{
						bIntersitialShowed=true;
						ShowAdmobIntersitial("DeliveryScreenReq");
					}
					
				}
				break;
				
			case 7://ChoiceMenu01
				Save();
		
				break;
			case 8://ChoiceMenu02
				Save();
		
				break;

				
			// Entering play saves first. The arrow and player car are set up here only if the
			// level has already loaded; LateUpdate repeats the same setup once bLevelLoaded is
			// set.
			case 1://In game menu
				Save();
			
				if(bLevelLoaded)
				{
					bEnableCheckJoin = true;
					
					if(TargetArrow)
					{
						if(GameMode == 1)
						{
							TargetArrow.SetActive(true);
							enableBanner =true;
						}
						else
						{
								enableBanner = true;
								TargetArrow.SetActive(false);
						}
					}
					
				
					// isInitPlayerCar is reset by every InitLevel call, so each newly loaded level
					// sets up its car once, whichever of this block or LateUpdate reaches it
					// first.
					if(!isInitPlayerCar)
					{
						InitPlayerCarSettings();
						isInitPlayerCar = true;
					}
				}
			
				break;
						
			case 11://InGameCredits
				if (bMainMenu)
				{
					Save();
			

					MH.MainMenu.SetActive(false);
					MH.Credits.SetActive(true);
					MH.Coinshop.SetActive(false);
					MH.GarageMenu.SetActive(false);
					MH.Options.SetActive(false);
					MH.ModeSelector.SetActive(false);
					MH.LevelSelector.SetActive(false);
			
					enableBanner = true;					
					
					MH.GarageCam.SetActive(false);
					MH.LevelTrakiCam.SetActive(false);
					MH.Garage.SetActive(false);
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Passing true shows the HUD and resumes play; passing false hides it, mutes the car and
	/// pauses with the timer stopped. Held input flags are cleared in both cases. The button fields
	/// used here come from InitLevel, so InitLevel must have run for this level first.
	/// </summary>
	public void ShowIngameMenu(bool show)
	{
		if (IngameGui == null)
		{
			IngameGui = GameObject.Find("IngameGui");
		}
		
		if (IngameGui == null )
			return;
		
		bGasButtonPessed = false;
		bBrakeButtonPressed = false;
		bLeftButtonPressed = false;
		bRightButtonPressed = false;
		
		bIngameMenuActive = show;
		
		IngameGui.SetActive(show);
		if(bEnableAccelerator)
		{
			LeftButtonPractice.SetActive(false);
			RightButtonPractice.SetActive(false);	
		}
		if (!show)
		{
			if(GameMode != 1)
			{
				if(pcarSc && pcarSc.carObj)
				{
					pcarSc.carObj.GetComponent<moveDisplay>().bIsGui = false;
					pcarSc.EnableRadar(false) ;
				}
			}
			EnableCarSound(false);
			PauseGame();
			bPause = true;
			bEnableTimer = false;
		}
		else
		{
			if(GameMode != 1)
			{
				if(pcarSc && pcarSc.carObj)
				{
					pcarSc.carObj.GetComponent<moveDisplay>().bIsGui = true;
					pcarSc.EnableRadar(true) ;
				}
				// The help button appears only in GameMode 1, and the fuel button is hidden in
				// every mode whenever it is found.
				HelpButton.SetActive(false);
				
				GameObject fuelBtn = GameObject.Find("FuelButton");
				if(fuelBtn)
					fuelBtn.SetActive(false);
			}
			else
			{
				HelpButton.SetActive(true);
				GameObject fuelBtn = GameObject.Find("FuelButton");
				if(fuelBtn)
					fuelBtn.SetActive(false);
			}
			if (GameMode == 1)
			{
				SetDefaultCargoJoinerButtonAlpha();
				
				// The connect button is visible only while cargo is attached. Both branches do the
				// same thing.
				CargoUnJoinerButton.SetActive(bCargoJoined);

			}
			else
			{
				SetDefaultCargoJoinerButtonAlpha();
				
				CargoUnJoinerButton.SetActive(bCargoJoined);
				
			}
			
			EnableCarSound(true);
			
			// ResumeGame is only called when an earlier hide left the game paused, so a first show
			// sends no resume broadcast.
			if (bPause)
			{
				ResumeGame();
				bPause = false;
			}
			
			bEnableTimer = true;
		}
	}
	
	/// <summary>
	/// Builds the same padded screen-pixel rectangle as InitRects for any GUITexture object and
	/// tests pos against it. A null object gives false.
	/// </summary>
	public bool HitTest (GameObject obj,Vector2 pos) {
		if(obj){
			Rect texturePixels = obj.guiTexture.pixelInset;
			Vector3 texturePosition = new Vector3(obj.guiTexture.transform.position.x, obj.guiTexture.transform.position.y, obj.guiTexture.transform.position.z);
			texturePosition.x = Screen.width*texturePosition.x;
			texturePosition.y = Screen.height*texturePosition.y;
			
			Rect hitRect= new Rect(texturePosition.x+texturePixels.x, texturePosition.y+texturePixels.y, texturePixels.width+10,texturePixels.height+10);
			
			bool result = hitRect.Contains(new Vector3(pos.x,pos.y,0));
			return result;
		}
		return false;
	}
	
	/// <summary>
	/// Returns false and applies nothing while the fuel-empty state is shown. Otherwise it forwards
	/// each held button to PlayerCar. Update and LateUpdate both call it while the HUD is active,
	/// so a held button reaches PlayerCar twice per rendered frame.
	/// </summary>
	public bool HandleTouch()
	{
		if (bShowFuelEmpty)
			return false;
		
		if ((pcarSc) && pcarSc.carObj)
		{
			if (bGasButtonPessed)
			{
				pcarSc.Gas();
				bGasPressed=true;
			}
			else
			{
				bGasPressed=false;
			}
		
			if (bBrakeButtonPressed)
			{
				pcarSc.Brake();
			}
		
			if (bLeftButtonPressed)
			{
				pcarSc.GoLeft();
			}
		
			if (bRightButtonPressed)
			{
				pcarSc.GoRight();
			}
			
		}
		return true;
	}
	
	/// <summary>
	/// Uses SendMessage with DontRequireReceiver, so only objects that define OnPauseGame react.
	/// Any exception from a receiver ends the broadcast silently, and bPause is set either way.
	/// </summary>
	public void PauseGame()
	{
		try
		{
		UnityEngine.Object[] allObjects = FindObjectsOfType (typeof(GameObject));
			 foreach (GameObject go in allObjects)
			{
				if (go != null)
				{
					go.SendMessage( "OnPauseGame", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		catch{}
		bPause = true;
	}
	
	/// <summary>
	/// The mirror of PauseGame, sending OnResumeGame instead.
	/// </summary>
	public void ResumeGame()
	{
		try
		{
		UnityEngine.Object[] allObjects = FindObjectsOfType (typeof(GameObject));
			 foreach (GameObject go in allObjects)
			{
				if (go != null)
				{
					go.SendMessage( "OnResumeGame", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		catch{}
		bPause = false;
	}

	
	/// <summary>
	/// Disabling only turns the AudioSource off. Enabling also restarts playback from the beginning
	/// of the clip.
	/// </summary>
	public void EnableCarSound(bool enable)
	{
		if (enable)
		{
			if ((pcarSc) && pcarSc.carObj)
			{
				pcarSc.carObj.audio.enabled = true;
				pcarSc.carObj.audio.Play();
			}
		}
		else
		{
			if ((pcarSc) && pcarSc.carObj)
			{
				pcarSc.carObj.audio.enabled = false;
			}
		}
	}
	/// <summary>
	/// Needs mainCam from InitLevel and an object named PlayerCar. The car is built for SelectedCar
	/// and GameMode, its start position is kept in PlayerCarInitPos, and the camera follows it at
	/// distance 10 and height 8, the same framing the other reset paths use.
	/// </summary>
	public void InitPlayerCarSettings()
	{
		
		CameraAttacher camSc;
		
		playerCar = GameObject.Find("PlayerCar");
		
		pcarSc = playerCar.GetComponent<PlayerCar>();
		pcarSc.InitPlayerCar(SelectedCar,GameMode);

		PlayerCarInitPos=new Vector3(pcarSc.carObj.transform.position.x,pcarSc.carObj.transform.position.y,pcarSc.carObj.transform.position.z);
		
		camSc = mainCam.GetComponent<CameraAttacher>();
		camSc.target = pcarSc.carObj.transform;
		camSc.distance = 10f;
		camSc.height = 8f;
		camSc.SetOffsets();
	}
	
	public void EnterGarage()
	{
		GameState = 0;
	}
	
	/// <summary>
	/// MH may still be missing if Awake ran before Main Camera existed, so it is fetched again
	/// before the first CheckGameMode.
	/// </summary>
	void Start()
	{
		if ((bMainMenu)&&(MH==null))
		{
			GameObject Main_Camera = GameObject.Find("Main Camera");
			if(Main_Camera)
			{
				MH = Main_Camera.GetComponent<MainMenuHelper>();
			}

		}
		CheckGameMode();
		
		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		// Starts billing once for the run. The billingSupportedEvent and billingNotSupportedEvent
		// handlers subscribed in OnEnable set IsBillingSupported from the result.
		GoogleIAB.init(publicKey);
		GoogleIAB.enableLogging(false);
	}
	
	
	/// <summary>
	/// Restores full opacity on the connect button, undoing the blink that LateUpdate applies while
	/// the target is reached.
	/// </summary>
	void SetDefaultCargoJoinerButtonAlpha()
	{
		GameObject cargoJoinerBtn = GameObject.Find("ConnectButton");
		if(cargoJoinerBtn)
		{
			UIImageButton cargoJoinUIIMG = cargoJoinerBtn.GetComponent<UIImageButton>();
			if(cargoJoinUIIMG)
			{
				cargoJoinUIIMG.target.alpha = 1;	
			}
		}
	}

	/// <summary>
	/// Runs the per-frame play logic only after a level is loaded. In GameMode 1, a turn completes
	/// over two frames: first the scenario objects are cleared and bNewTurn drops to false, then on
	/// the next frame the checkers are reset and FinishTurn starts the next turn. That second frame
	/// returns early, skipping the main-menu teardown, banner update and deferred destroy until the
	/// frame after.
	/// </summary>
	void LateUpdate()
	{		
		if(bLevelLoaded==false)
		{
			return;
		}
		
		if(bLevelLoaded)
		{
			bEnableCheckJoin = true;
			
			if(TargetArrow)
			{
				if(GameMode == 1)
				{
					TargetArrow.SetActive(true);
					enableBanner=true;
				}
				else
				{
						enableBanner = true;
						TargetArrow.SetActive(false);
				}
			}
			if(!isInitPlayerCar)
			{
				InitPlayerCarSettings();
				isInitPlayerCar = true;
			}
		}
		
		switch(GameMode)
		{
		case 0:
			if((bIngameMenuActive))
			{
				HandleTouch();
			}
			break;
		case 1:
			if(lastUnjoinedUt!=null)
			{
				Vector3 pos1=new Vector3(lastUnjoinedUt.transform.position.x, lastUnjoinedUt.transform.position.y, lastUnjoinedUt.transform.position.z);
				Vector3 pos2=new Vector3(pcarSc.carObj.transform.position.x, pcarSc.carObj.transform.position.y, pcarSc.carObj.transform.position.z);
				
				Vector3 dist=pos1-pos2;
				// A squared distance above 3000 means the car is about 54.8 units away, since
				// sqrt(3000) ≈ 54.77. At that point the released object is made dynamic again with
				// zero velocity and woken.
				if(dist.sqrMagnitude>3000f)
				{
						lastUnjoinedUt.rigidbody.isKinematic=false;
						lastUnjoinedUt.rigidbody.velocity=new Vector3(0,0,0);
						lastUnjoinedUt.rigidbody.angularVelocity=new Vector3(0,0,0);
						lastUnjoinedUt.rigidbody.WakeUp();
										
						lastUnjoinedUt=null;
				}
			}
			
			if((bIngameMenuActive))
			{
				HandleTouch();
			}
			
			// When the level descriptor reports the cargo state that ends the attempt, the HUD is
			// hidden, which pauses the game, and bRestartLevel is raised for other code to act on.
			if(bEnableCheckCargo==true)
			if(LevelHaulage[CurrentHaulageLevel].CheckCargoInTheCar(this)==true)
			{
				ShowIngameMenu(false);
				bRestartLevel=true;
			}
			
			// While the target is reached, the connect button alpha moves by 0.1 per frame between
			// 0 and 1, reversing at each end. A full fade-out and fade-in takes about 20 frames.
			if(bNewTurn)
			if (CheckTargetFinished())
			{
				
				TargetFinished = true;
				bTraktorInPos=true;
				GameObject cargoJoinerBtn = GameObject.Find("ConnectButton");
				if(cargoJoinerBtn)
				{
					UIImageButton cargoJoinUIIMG = cargoJoinerBtn.GetComponent<UIImageButton>();
					if(cargoJoinUIIMG)
					{
						cargoJoinUIIMG.target.alpha = 1;
						if(bconnectAlphaUp == false)
						{
							connectAlpha -= 0.1f;
							if (connectAlpha < 0)
							{
								connectAlpha = 0.0f;
								bconnectAlphaUp = true;
							}
						}
						else
						{
							connectAlpha += 0.1f;
							if (connectAlpha > 1 )
							{
								connectAlpha  = 1.0f;
								bconnectAlphaUp = false;
							}
						}
						cargoJoinUIIMG.target.alpha = connectAlpha;
					}
				}
				
				// Advances the first level's tutorial from page 3 to page 4 once the target is
				// reached.
				if(CurrentHaulageLevel==0)
				if(tutorialPage==3)
					tutorialPage=4;
			}
			
			if (CheckTargetFinished()==false)
			{
				TargetFinished=false;
				
				if(bTargetOkSoundPlayed)
				{
					bTargetOkSoundPlayed=false;
				}
				
				bTraktorInPos=false;
				
				SetDefaultCargoJoinerButtonAlpha();

			}
			
			// This is the second frame of a turn change, since bNewTurn was cleared on the
			// previous one. Returning here skips the rest of LateUpdate for this frame.
			if(bNewTurn==false && pcarSc && pcarSc.carObj)
			{
				Vector3 pos1= pcarSc.carObj.transform.position;
				pos1=pos1-unjoinedCarPos;
				
				float dist=pos1.magnitude;
				
				checkerTraki.ResetAll();
				checkerUt.ResetAll();
				
				pcarSc.carObj.GetComponent<CarControll>().ResetCollider();
				bNewTurn=true;
				TargetFinished = false;
				FinishTurn();
				bEnableCheckJoin = true;
				SetDefaultCargoJoinerButtonAlpha();
				return;
			}
			else
			if (TargetFinished == true && bCargoJoined == false && bNewTurn == true)
			{
				DeleteScenarioObjects();
				bNewTurn = false;
				TargetFinished = false;
				
				bEnableCheckJoin = false;
				LevelHaulage[CurrentHaulageLevel].EnableChecker(false);
				LevelHaulage[CurrentHaulageLevel].NexTurnNoInit(this);
				SetDefaultCargoJoinerButtonAlpha();
			}
			
			break;
		case 2:
			
			if(lastUnjoinedUt!=null)
			{
				Vector3 pos1=new Vector3(lastUnjoinedUt.transform.position.x, lastUnjoinedUt.transform.position.y, lastUnjoinedUt.transform.position.z);
				Vector3 pos2=new Vector3(pcarSc.carObj.transform.position.x, pcarSc.carObj.transform.position.y, pcarSc.carObj.transform.position.z);
				
				Vector3 dist=pos1-pos2;
				if(dist.sqrMagnitude>3000f)
				{
						lastUnjoinedUt.rigidbody.isKinematic=false;
						lastUnjoinedUt.rigidbody.velocity=new Vector3(0,0,0);
						lastUnjoinedUt.rigidbody.angularVelocity=new Vector3(0,0,0);
						lastUnjoinedUt.rigidbody.WakeUp();
										
						lastUnjoinedUt=null;
				}
			}
		
			if((bIngameMenuActive))
			{
				HandleTouch();
			}
		
			
			break;
		}
		
		// Tears down the level objects and the car. CheckGameMode applies the main menu on the
		// next Update, because GameState now differs from TempGameState.
		if(bGoMainMenu)
		{
			levelStart =true;
			bEnableCheckCargo = false;
			
			DeleteScenarioObjects();
			DeletePlayerCar();
			
			GameState = 2;	
			bGoMainMenu = false;
		}
		
		AdwhirlUpdate();
		
		// Destroys the attached copy located by UnJoinCargo at the end of the frame in which the
		// replacement was spawned.
		if(destroyableObject!=null)
		{
			Destroy(destroyableObject);
			destroyableObject=null;
		}
	}

	void FlashTargetRect()
	{
			LevelHaulage[CurrentHaulageLevel].FlashRect();
	}
		
	/// <summary>
	/// Re-fetches MH when it is null. After a scene reload the old camera component compares equal
	/// to null, so the new scene's helper is picked up here, in Start, or in Update.
	/// </summary>
	void OnGUI()
	{
		if ((bMainMenu)&&(MH==null))
		{
			GameObject Main_Camera = GameObject.Find("Main Camera");
			if(Main_Camera)
			{
				MH = Main_Camera.GetComponent<MainMenuHelper>();
			}
			
		}
	}
	
	void Update()
	{
		if ((bMainMenu)&&(MH==null))
		{
			GameObject Main_Camera = GameObject.Find("Main Camera");
			if(Main_Camera)
			{
				MH = Main_Camera.GetComponent<MainMenuHelper>();
			}
			
		}
		
		CheckGameMode();
		
		// Forces the banner flag on every frame while set.
		if(bAppCracked)
		{
			enableBanner=true;
		}
		
		if(bLevelLoaded == false)
		{
			return;
		}
		
		switch(GameMode)
		{
		case 0:
			if (bIngameMenuActive)
			{
				HandleTouch();
			}
			break;
		case 1:
			if (bIngameMenuActive)
			{
				HandleTouch();
			}
			
			break;
		case 2:
			if (bIngameMenuActive)
			{
				HandleTouch();
			}
			break;
		}
		
		// Plays the target sound once each time the car reaches the target. LateUpdate clears
		// bTargetOkSoundPlayed when the target is lost, which allows the next play.
		if(bTraktorInPos && bTargetOkSoundPlayed==false)
		{
			bTargetOkSoundPlayed=true;
			A_TargetFinish.audio.Play();
		}
		// After a release, bJoined stays true until the car has moved more than 2.8 units from
		// where it stood at release. This distance gate is what stops TriggerEnter from
		// re-attaching at once.
		if (bJoined)
		if (bCargoJoined==false)
		if (pcarSc && pcarSc.carObj)
		{
			pcarSc.carObj.GetComponent<CarControll>().ResetCollider();
			
			Vector3 pos1= pcarSc.carObj.transform.position;
			pos1=pos1-oldCarPos;
				
			float dist=pos1.magnitude;
			
			if(dist>2.8f)
			{
				bJoined=false;
			}
		}
		
		switch(GameState)
		{
			
		case 0:
			break;
			
		case 2:
			break;
			
		case 3:
			
			break;
			
		// Joining is polled rather than event-driven: each frame, whatever collider CarControll
		// reports is passed to TriggerEnter, which checks it against every join name.
		case 1:
			//need for ut -> traki and traki -> ut joining
			if ((pcarSc!=null) && (pcarSc.carObj != null))
			{
				CarControll carSc;
				carSc  = pcarSc.carObj.GetComponent<CarControll>();
				if (carSc != null)
				{
					Collider other = carSc.GetCollider();
			
					if(other!=null)
						TriggerEnter(other);	
				}
			}
			break;
		}

		// FlashTargetRect runs every frame in GameMode 1. Each mode advances its own timer only
		// while bEnableTimer is set.
		switch(GameMode){
		case 0:
			break;
		case 1:
			FlashTargetRect();
			if(bEnableTimer == true)
			{
				restSeconds += Time.deltaTime;
			}
			break;
		case 2:
			if(bEnableTimer==true)
			{	
				restSeconds2 += Time.deltaTime;
			}
			break;
		}
		
	}
	
	public void FinishTurn()
	{
		LevelHaulage[CurrentHaulageLevel].NextTurn(this);
	}
	
	/// <summary>
	/// Puts every known object back at the pose InitLevel recorded and makes it dynamic. The plain
	/// name is tried first, then the name with Unity's "(Clone)" suffix that spawned copies carry.
	/// </summary>
	public void SetInitialStateTheUt()
	{
		for (int i=0; i<utPropList.Count; i++)
		{
			CarProperties clp = utPropList[i];
			string tag=clp.utanfuto;
			GameObject go=GameObject.Find(tag);
			if(go)
			{
	            go.rigidbody.isKinematic=false;
				go.transform.position = clp.initialPos;
				go.transform.rotation = clp.initialRot;
				go.rigidbody.WakeUp();
			}
			else
			{
				tag=tag+"(Clone)";
				go=GameObject.Find(tag);
				if(go)
				{
		            go.rigidbody.isKinematic=false;
					go.transform.position = clp.initialPos;
					go.transform.rotation = clp.initialRot;
					go.rigidbody.WakeUp();
				}
			}
		}
	}
	
/// <summary>
/// Releases the attached object while fuel is not empty. The attached copy is located, a fresh
/// utanfuto prefab is spawned at its exact pose under Player_UTS, the camera returns to the car,
/// and the copy is left for LateUpdate to destroy. bJoined stays true so the distance gate in
/// Update can hold off an immediate re-join.
/// </summary>
public void UnJoinCargo()
	{
		if (bShowFuelEmpty)
			return;
		
		if (bCargoJoined)
		{
			ConnectSound.PlayOneShot(ConnectSound.clip);
			pcarSc.UnJoin();
			
			CameraAttacher camSc;
			camSc = mainCam.GetComponent<CameraAttacher>();
			camSc.target = pcarSc.carObj.transform;
			camSc.distance = 10f;
			camSc.height = 8f;
			
			camSc.SetOffsets();
			
			
			pcarSc.carObj.GetComponent<CarControll>().CameramoveUp = false;
			
			// If LastDestroyObject is -1, only the sound, the PlayerCar release and the camera
			// reset happen, and bCargoJoined stays true.
			if (LastDestroyObject != -1)
			{
				string carName=string.Empty;
				CarProperties clp = utPropList[LastDestroyObject];
				//set the position for player ut to the position, which is set so far and  reset it
				destroyableObject = GameObject.Find(clp.JoinedCar + "(Clone)");
		
				UtProperties destroyableObjectSc = destroyableObject.GetComponent<UtProperties>();
				carName = clp.utanfuto;
				Vector3 pos=destroyableObject.transform.position;
				Quaternion rot=destroyableObject.transform.rotation;

					GameObject Player_uts=GameObject.Find("Player_UTS");
					GameObject Car = (GameObject)Instantiate((GameObject)Resources.Load("prefabs/" + clp.utanfuto, typeof(GameObject)), pos, rot);
				
				Car.transform.parent = Player_uts.transform;
				
				if(GameMode==1)
				{
					LevelHaulage[CurrentHaulageLevel].CheckCargo(this);
					LevelHaulage[CurrentHaulageLevel].UnJoin(pos,rot,Car);
					lastUnjoinedUt=LevelHaulage[CurrentHaulageLevel].UnJoin(pos,rot,Car);
				}
				
				if(GameMode==2)
				{
					// In GameMode 2 the released object is frozen in place; LateUpdate unfreezes
					// it once the car is more than about 54.8 units away.
					Car.rigidbody.isKinematic=true;
					lastUnjoinedUt=Car;
				}
				
				// oldCarPos feeds the 2.8-unit re-join gate in Update, and unjoinedCarPos is the
				// spawn position of the released object.
				oldCarPos=pcarSc.carObj.transform.position;
				unjoinedCarPos=Car.transform.position;
				LastDestroyObject=-1;

				hooked_down++;
				bJoined=true;
				bCargoJoined = false;
				if(GameMode==1)
				{
					string logEvent=string.Format("Hooked_down_level{0}",CurrentHaulageLevel+1);
					FlurryAndroid.logEvent(logEvent, false);
					
					SetDefaultCargoJoinerButtonAlpha();
					
					CargoUnJoinerButton.SetActive(false);
				}
				else
				{
					Dictionary<string, string> dictionary = new Dictionary<string, string>();

					dictionary.Add("trailer:" , carName);
					FlurryAndroid.logEvent("practice_Hooked_down", dictionary, false);
					
					SetDefaultCargoJoinerButtonAlpha();
								
					CargoUnJoinerButton.SetActive(false);
				}
				
			}
		}
	}
	
	/// <summary>
	/// Records the car's pose before destroying it, so later restarts can place the new car where
	/// the old one stood. pcarSc and carObj must be set, since neither is checked here.
	/// </summary>
	public void DeletePlayerCar()
	{
		lastCarPos = new Vector3(pcarSc.carObj.transform.position.x, pcarSc.carObj.transform.position.y, pcarSc.carObj.transform.position.z);
		latCarRot = new Quaternion(pcarSc.carObj.transform.rotation.x, pcarSc.carObj.transform.rotation.y, pcarSc.carObj.transform.rotation.z, pcarSc.carObj.transform.rotation.w);

		Destroy(pcarSc.carObj);
		pcarSc.carObj = null;
	}
	
	/// <summary>
	/// Without a PlayerCar component, only GameMode 2 does anything: it resets the objects and
	/// restarts the random power-up dropper. Otherwise the car is reset, rebuilt if needed, and
	/// re-framed. An attached object is replaced by a fresh one at its initial pose before the
	/// per-mode button and flag resets.
	/// </summary>
	public void Restart()
	{
		if(pcarSc == null)
		{
			if(GameMode == 2)
			{
				SetInitialStateTheUt();
				GameObject randomPowerup = GameObject.Find("randompowerups");
				if(randomPowerup)
				{
					randomPowerup.GetComponent<droprandompowerups>().isStart=true;
				}
			}
			return;
		}
		
		
		pcarSc.Reset();
		bJoined = false;
		bCargoJoined = false;
		CameraAttacher camSc;
		camSc = mainCam.GetComponent<CameraAttacher>();
		
		if (pcarSc.carObj == null)
		{
			// InitNewCar is what recreates carObj here; the camera lines that follow assume it
			// succeeded.
			InitNewCar(SelectedCar);
		}
		camSc.target = pcarSc.carObj.transform;
		camSc.distance = 10f;
		camSc.height = 8f;
		
		camSc.SetOffsets();
		
		if (LastDestroyObject != -1)
		{
			CarProperties clp = utPropList[LastDestroyObject];
			GameObject destroyableObject = GameObject.Find(clp.JoinedCar + "(Clone)");
			
			GameObject Car = (GameObject)Instantiate((GameObject)Resources.Load("prefabs/" + clp.utanfuto, typeof(GameObject)), clp.initialPos, clp.initialRot);
				
				GameObject Player_uts=GameObject.Find("Player_UTS");
				Car.transform.parent = Player_uts.transform;
			Destroy(destroyableObject);
			
			LastDestroyObject = -1;
			bJoined = false;
		}
		
		if(GameMode == 2)
		{
			SetInitialStateTheUt();
			SetDefaultCargoJoinerButtonAlpha();
		
			CargoUnJoinerButton.SetActive(false);
			bCargoJoined = false;
			
		}
		if(GameMode == 1)
		{
			SetDefaultCargoJoinerButtonAlpha();
			
			CargoUnJoinerButton.SetActive(false);
			bCargoJoined = false;
		}
	}
	/// <summary>
	/// Joins only when a turn is running, joining is enabled and the release gate has cleared. The
	/// collider name picks the utPropList entry whose utanfuto_join matches. The loose object is
	/// replaced by its JoinedCar prefab and the car is shifted to line up the two join points. The
	/// car is then hinged to the new object and the camera follows it. At most one object joins per
	/// call, because of the break.
	/// </summary>
	public void TriggerEnter(Collider other)
	{	
		if (bNewTurn)
		if(bEnableCheckJoin)
		
		if (bJoined == false)
		{
			for(int i=0; i<utPropList.Count; i++)
			{
				CarProperties clp = utPropList[i];
				if (other.name == clp.utanfuto_join)
				{			
					GameObject utObject;
					GameObject go;
					Quaternion utRot;
					Vector3 v;
					
					if(pcarSc.carObj==null)
					{
						return;
					}
					
					// The object may be the scene original or a spawned copy named with "(Clone)".
					// If neither is present the join is abandoned before any state changes.
					utObject = GameObject.Find(clp.utanfuto);
					if((utObject!=null))
					{
						UnityEngine.MonoBehaviour.print("[GameMain acces g1]");
						pcarSc.UtPos = new Vector3(utObject.transform.position.x, utObject.transform.position.y, utObject.transform.position.z);
					}
					else
					{
						UnityEngine.MonoBehaviour.print("[GameMain acces g2]");
						utObject = GameObject.Find(clp.utanfuto + "(Clone)");
						if (utObject!=null)
						{
							UnityEngine.MonoBehaviour.print("[GameMain acces g3]");
							pcarSc.UtPos = new Vector3(utObject.transform.position.x, utObject.transform.position.y, utObject.transform.position.z);
						}else
						{
							UnityEngine.MonoBehaviour.print("[GameMain acces g4]");
							return;
						}
					}
	
					hooked_up++;
					
					ConnectSound.PlayOneShot(ConnectSound.clip);
					
					bJoined = true;
					LastUtanfutoName=clp.utanfuto;
					
					utRot = utObject.transform.rotation;
					v = utObject.transform.position;
					
					LastDestroyObject=i;
					HingeJoint hj = pcarSc.carObj.GetComponent<HingeJoint>();
					go = (GameObject)Instantiate((GameObject)Resources.Load("prefabs/" + clp.JoinedCar, typeof(GameObject)), v, utRot);
	
						Transform trJoin = GameObject.Find("TrJoin").transform;
					v = trJoin.position;
					Vector3 v0p= pcarSc.carObj.transform.position;
					
					Transform trJoin1=go.transform.Find(clp.utanfuto_join);
					
					// The car is shifted so that, if TrJoin moves with it, TrJoin lands on the
					// matching child of the new object. For example, with the car at (0,0,0),
					// TrJoin at (0,0,-2) and the child at (0,0,-3), distance is (0,0,1) and the
					// car moves to (0,0,-1), which puts TrJoin at (0,0,-3).
					Vector3 distance=v-trJoin1.position;
					Vector3 newPos=v0p-distance;
					
					pcarSc.carObj.transform.position=newPos;
					UtProperties goSc = go.GetComponent<UtProperties>();
					
					if (hj == null)
					{
						CarControll carScript = pcarSc.carObj.GetComponent<CarControll>();
						// The cross product of the two forward vectors has length sin(angle), and
						// the sign of its y component chooses the side. Asin therefore gives a
						// signed angle between -90 and 90 degrees; perpendicular forwards with a
						// positive y give 90.
						Vector3 tempv=Vector3.Cross(go.transform.forward, pcarSc.carObj.transform.forward);
						float angle= Mathf.Asin( tempv.magnitude *Mathf.Sign(tempv.y))*Mathf.Rad2Deg;
						carScript.CreateJoiner(angle, go);
					}
					else
					{
						hj.connectedBody=go.rigidbody;
					}
						
					if (GameMode == 1)
					{
						LevelHaulage[CurrentHaulageLevel].EnableChecker(true);
						LevelHaulage[CurrentHaulageLevel].SetStartLocRed();
						LevelDescriptor lDescriptor=LevelHaulage[CurrentHaulageLevel];
						string logEvent=string.Format("Hooked_up_level{0}",CurrentHaulageLevel+1);
						FlurryAndroid.logEvent(logEvent, false);
					}
					else
					{
						Dictionary<string, string> dictionary = new Dictionary<string, string>();

						dictionary.Add("trailer:" , LastUtanfutoName);
						FlurryAndroid.logEvent("practice_Hooked_up", dictionary, false);
					}
					
					CameraAttacher camSc;
					camSc = mainCam.GetComponent<CameraAttacher>();
					GameObject target=go;
					camSc.target = target.transform;
					camSc.bEnableOffset = true;
					camSc.distance = 9f;
					camSc.height = 8.5f;
					camSc.SetOffsets();
		
					// The scene original is destroyed because the spawned JoinedCar copy now
					// stands in its place.
					Destroy(utObject);
					
					if (GameMode == 1)
					{
						CargoUnJoinerButton.SetActive(true);
						SetDefaultCargoJoinerButtonAlpha();
					}
					else
					{
						CargoUnJoinerButton.SetActive(true);
						SetDefaultCargoJoinerButtonAlpha();
					}
					
					bCargoJoined = true;
					
					// Advances the tutorial: page 2 to 3 on the first level and page 4 to 5 on the
					// second, when an object is joined.
					if(CurrentHaulageLevel==0)
						if(tutorialPage==2)
							tutorialPage=3;
					
					if(CurrentHaulageLevel==1)
						if(tutorialPage==4)
							tutorialPage=5;
					
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns false outside GameMode 1, and false unless the car's checker touches Plane and no
	/// wall. When the car is placed, the result is true if cargo is attached or TargetFinished is
	/// already true, and false otherwise, whichever way the checkerUt test goes.
	/// </summary>
	bool CheckTargetFinished()
	{
		if (GameMode == 1 && checkerTraki.PlaneCollider == true && checkerTraki.Wall01Collider == false && checkerTraki.Wall02Collider == false && checkerTraki.Wall03Collider == false && checkerTraki.Wall04Collider == false)
		{
			if (checkerUt.PlaneCollider == true && checkerUt.Wall01Collider == false && checkerUt.Wall02Collider == false && checkerUt.Wall03Collider == false && checkerUt.Wall04Collider == false)
			{
				if (bCargoJoined == false && TargetFinished == true)
				{
					return true;
				}
				else if (bCargoJoined == false && TargetFinished == false)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else
			{
				if (bCargoJoined == false && TargetFinished == true)
				{
					return true;
				}
				else if (bCargoJoined == false && TargetFinished == false)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// The spawned copy gets Unity's "(Clone)" suffix, which is the name DeleteScenarioObjects
	/// searches for.
	/// </summary>
	public GameObject CreateChecker()
	{
		return (GameObject)Instantiate((GameObject)Resources.Load("prefabs/checker", typeof(GameObject)), new Vector3(0, 0, 0), Quaternion.identity);
	}


	/// <summary>
	/// Loads prefabs/ plus cargoName and spawns it at the origin with no rotation. A missing prefab
	/// makes the cast input null, so Instantiate fails.
	/// </summary>
	public GameObject CreateCargo(string cargoName)
	{
		return (GameObject)Instantiate((GameObject)Resources.Load("prefabs/" + cargoName, typeof(GameObject)), new Vector3(0, 0, 0), Quaternion.identity);
	}

	
	public void DeleteCargo(GameObject obj)
	{
		Destroy(obj);
	}

	public void LevelFinished()
	{
		bShowTurnFinishedWindow=false;
		bLevelFinished = true;
	}
	
	/// <summary>
	/// Acts only in GameMode 1. The current scenario is reset first, then its cargo object is
	/// removed under its plain or "(Clone)" name, and any spawned checker is removed as well.
	/// </summary>
	public void DeleteScenarioObjects()
	{
		if (GameMode == 1)
		{	
			Scenario sc = LevelHaulage[CurrentHaulageLevel].Scenarios[LevelHaulage[CurrentHaulageLevel].currentScenario];
			LevelHaulage[CurrentHaulageLevel].SetInitialState(LevelHaulage[CurrentHaulageLevel].currentScenario);
		
			if (sc.Szallitmany != null)
			{
				string cargoName = sc.sSzallitmany;
				GameObject obj = GameObject.Find(cargoName);
				if (obj != null)
				{
					Destroy(obj);
				}
				else
				{
					cargoName = sc.sSzallitmany + "(Clone)";
					obj = GameObject.Find(cargoName);
					if (obj != null)
					{
						Destroy(obj);
					}
				}
			}
			
			GameObject checkTarget = GameObject.Find("checker(Clone)");
			if(checkTarget!=null)
			    Destroy(checkTarget);
		}
	}
	
	/// <summary>
	/// Reapplies the saved car pose and rebuilds the car. Once bfirstInit is set, the pose is first
	/// refreshed from the current PlayerCar transform. Restart then resets attachments, GameMode 1
	/// reloads the level scenario, and both timers restart with cargo checking enabled.
	/// </summary>
	public void RestartLevel()
	{
		if (pcarSc != null)
		{
			if(bfirstInit)
			{
				lastCarPos = new Vector3(pcarSc.transform.position.x, pcarSc.transform.position.y, pcarSc.transform.position.z);
				latCarRot = new Quaternion(pcarSc.transform.rotation.x, pcarSc.transform.rotation.y, pcarSc.transform.rotation.z, pcarSc.transform.rotation.w);
			}
			
			pcarSc.transform.position = lastCarPos;
			pcarSc.transform.rotation = latCarRot;
			
			pcarSc.InitPlayerCar(SelectedCar, GameMode);
		}
		
		Restart();
		
		if (GameMode == 1)
		{
			DeleteScenarioObjects();
			LevelHaulage[CurrentHaulageLevel].RestartLevel(this);
		}
		bNewTurn = true;
		
		bEnableTimer = true;
		restSeconds = 0;
		restSeconds2 = 0;
		bEnableCheckCargo = true;
		
		bCargoJoined = false;
	}

	
	/// <summary>
	/// Raises the camera to distance 2 and height 20 when the car nears an object and nothing is
	/// attached. The object is recorded as lastCloseObject so that only its own CameraMoveDown
	/// lowers the camera again. On the first level this also advances the tutorial from page 1 to
	/// 2.
	/// </summary>
	public void CameraMoveUp(UtColliderHelper utc)
	{
		
		if ((pcarSc) && (pcarSc.carObj))
		{
			CarControll carController = pcarSc.carObj.GetComponent<CarControll>();
			if (carController)
			{
				carController.lastCloseObject=utc.gameObject;
				carController.CameramoveUp = true;
			}
		}
		
		if (bJoined == false)
		{
		
			CameraAttacher camSc;
			camSc = mainCam.GetComponent<CameraAttacher>();
			camSc.distance = 2f;
			camSc.height = 20f;
			camSc.SetOffsets();
			
			if(CurrentHaulageLevel==0)
			{
				if(tutorialPage==1)
				{
					tutorialPage=2;
				}
			}
			
		}
	}
	
	public void CameraMoveDown(UtColliderHelper utc)
	{
		if ((pcarSc) && (pcarSc.carObj))
		{
			CarControll carController = pcarSc.carObj.GetComponent<CarControll>();
			if (carController)
			{
				// A leave event from any other object, or with the camera not raised, returns
				// without touching the camera.
				if(carController.lastCloseObject==utc.gameObject && carController.CameramoveUp)
				{
					carController.lastCloseObject=null;
					carController.CameramoveUp = false;
				}
				else
				{
					return;
				}
			}
		}
		
		if (bJoined == false)
		{
		
			CameraAttacher camSc;
			camSc = mainCam.GetComponent<CameraAttacher>();
			camSc.target = pcarSc.carObj.transform;
			camSc.distance = 10f;
			camSc.height = 8f;
			camSc.SetOffsets();
			
		}
	}	
	
	/// <summary>
	/// Same raise as CameraMoveUp, but without the lastCloseObject bookkeeping, so any later lower
	/// call can undo it.
	/// </summary>
	public void CameraMoveUp2()
	{
		if (bJoined == false)
		{
		
			CameraAttacher camSc;
			camSc = mainCam.GetComponent<CameraAttacher>();
			camSc.distance = 2f;
			camSc.height = 20f;
			camSc.SetOffsets();
			
			if(CurrentHaulageLevel==0)
			{
				if(tutorialPage==1)
				{
					tutorialPage=2;
				}
			}
			
		}
	}
	
	public void CameraMoveDown2()
	{
		if (bJoined == false)
		{
		
			CameraAttacher camSc;
			camSc = mainCam.GetComponent<CameraAttacher>();
			camSc.target = pcarSc.carObj.transform;
			camSc.distance = 10f;
			camSc.height = 8f;
			camSc.SetOffsets();
			
		}
	}	

	/// <summary>
	/// Rebuilds the player car as the given car index at the saved pose and re-frames the camera.
	/// It does nothing without a PlayerCar component.
	/// </summary>
	public void InitNewCar(int car)
	{
		if (pcarSc == null)
		{
			return;
		}
		
		if(bfirstInit){
			lastCarPos = new Vector3(pcarSc.transform.position.x, pcarSc.transform.position.y, pcarSc.transform.position.z);
			latCarRot = new Quaternion(pcarSc.transform.rotation.x, pcarSc.transform.rotation.y, pcarSc.transform.rotation.z, pcarSc.transform.rotation.w);
		}
		pcarSc.transform.position = lastCarPos;
		pcarSc.transform.rotation = latCarRot;
		
		pcarSc.InitPlayerCar(car, GameMode);
		
		CameraAttacher camSc;
		camSc = mainCam.GetComponent<CameraAttacher>();
		camSc.target = pcarSc.carObj.transform;
		camSc.distance = 10f;
		camSc.height = 8f;
		camSc.SetOffsets();
			
	}
	

	public void TriggerEnterCamColl(Collider other)
	{
	}
	
	
	public void TriggerExitCamColl(Collider other)
	{
	}

	public void WriteDebug(string tag, string message)
	{
		TSLogger.DEBUG(tag, message);
	}
	
	/// <summary>
	/// Stopping or starting the main camera's AudioSource needs mainCam from InitLevel and an
	/// AudioSource on it.
	/// </summary>
	public void EnableBacgroundEffect(bool enable)
	{
		AudioSource backgroundAudio = mainCam.GetComponent<AudioSource>();
		if(!enable){
			backgroundAudio.Stop();
		}else
		{
			backgroundAudio.Play();
		}
	}
	
	/// <summary>
	/// The first call builds utPropList, 14 entries recording each object's scene pose, and creates
	/// both checkers; later calls skip this, so poses come from the first level loaded. Every call
	/// re-finds the level's scene objects and points each button's UIButtonMessage at this
	/// persistent object, so button presses reach the handlers below. It also marks the car for
	/// setup again and hides the connect button.
	/// </summary>
	public void InitLevel()
	{
		
				
		if(!bfirstInit){
			bfirstInit = true;
			CarProperties clp = new CarProperties();
			GameObject utanfutoObject;
			
			//Create Ut01
			clp.utanfuto = "Ut01";
			clp.utanfuto_join = "vontato_utanfuto_01";
			clp.joinedUtanfuto = "tarktor1_utanfuto1_1tengely_csatlakoztatott";
			clp.JoinedCar="Ut01_b";
			// An object missing from the scene at this first call leaves initialPos and initialRot
			// at their defaults for the rest of the run.
			utanfutoObject = GameObject.Find(clp.utanfuto);
			if (utanfutoObject)
			{
				clp.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp);
			
			//Create Ut02
			CarProperties clp1 = new CarProperties();
			clp1.utanfuto = "Ut02";
			clp1.utanfuto_join = "vontato_utanfuto_02";
			clp1.joinedUtanfuto = "Ut02_b";
			clp1.JoinedCar="Ut02_b";
			utanfutoObject = GameObject.Find(clp1.utanfuto);
			if (utanfutoObject)
			{
				clp1.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp1.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp1);
			
			//Create Ut03
			CarProperties clp2 = new CarProperties();
			clp2.utanfuto = "Ut03";
			clp2.utanfuto_join = "vontato_utanfuto_03";
			clp2.joinedUtanfuto = "tarktor1_utanfuto3_csatlakoztatott";
			clp2.JoinedCar = "Ut03_b";
			utanfutoObject = GameObject.Find(clp2.utanfuto);
			if (utanfutoObject)
			{
				clp2.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp2.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp2);
			
			//Create Ut04
			CarProperties clp3 = new CarProperties();
			clp3.utanfuto = "Ut04";
			clp3.utanfuto_join = "vontato_utanfuto_04";
			clp3.joinedUtanfuto = "tarktor1_utanfuto4_csatlakoztatott";
			clp3.JoinedCar = "Ut04_b";
			utanfutoObject = GameObject.Find(clp3.utanfuto);
			if (utanfutoObject)
			{
				clp3.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp3.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp3);
			
			//Create Ut05
			CarProperties clp4 = new CarProperties();
			clp4.utanfuto = "Ut05";
			clp4.utanfuto_join = "vontato_utanfuto_05";
			clp4.joinedUtanfuto = "Ut05_b";
			clp4.JoinedCar = "Ut05_b";
			utanfutoObject = GameObject.Find(clp4.utanfuto);
			if (utanfutoObject)
			{
				clp4.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp4.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp4);
			
			
			//Create Ut06_milk
			CarProperties clp0_1 = new CarProperties();
			clp0_1.utanfuto = "Ut06_milk";
			clp0_1.utanfuto_join = "vontato_utanfuto_06Milk";
			clp0_1.joinedUtanfuto = "Ut06_milk_b";
			clp0_1.JoinedCar = "Ut06_milk_b";
			utanfutoObject = GameObject.Find(clp0_1.utanfuto);
			if (utanfutoObject)
			{
				clp0_1.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp0_1.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp0_1);
			
			//Create Ut06_water
			CarProperties clp0_2 = new CarProperties();
			clp0_2.utanfuto = "Ut06_water";
			clp0_2.utanfuto_join = "vontato_utanfuto_06Water";
			clp0_2.joinedUtanfuto = "Ut06_water_b";
			clp0_2.JoinedCar = "Ut06_water_b";
			utanfutoObject = GameObject.Find(clp0_2.utanfuto);
			if (utanfutoObject)
			{
				clp0_2.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp0_2.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp0_2);
			
			//Create Ut06_gas
			CarProperties clp0_3 = new CarProperties();
			clp0_3.utanfuto = "Ut06_gas";
			clp0_3.utanfuto_join = "vontato_utanfuto_06Gas";
			clp0_3.joinedUtanfuto = "tarktor1_utanfuto6b_gas_csatlakoztatott";
			clp0_3.JoinedCar = "Ut06_gas_b";
			utanfutoObject = GameObject.Find(clp0_3.utanfuto);
			if (utanfutoObject)
			{
				clp0_3.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp0_3.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp0_3);
			
			//Create Ut06_soda
			CarProperties clp0_4 = new CarProperties();
			clp0_4.utanfuto = "Ut06_soda";
			clp0_4.utanfuto_join = "vontato_utanfuto_06Soda";
			clp0_4.joinedUtanfuto = "Ut06_soda_b";
			clp0_4.JoinedCar = "Ut06_soda_b";
			utanfutoObject = GameObject.Find(clp0_4.utanfuto);
			if (utanfutoObject)
			{
				clp0_4.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp0_4.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp0_4);
			
			// This entry is named Ut08 yet sits before Ut07, and LastDestroyObject indices follow
			// this list order.
			CarProperties clp6 = new CarProperties();
			clp6.utanfuto = "Ut08";
			clp6.utanfuto_join = "vontato_utanfuto_08";
			clp6.joinedUtanfuto = "Ut08_b";
			clp6.JoinedCar = "Ut08_b";
			utanfutoObject = GameObject.Find(clp6.utanfuto);
			if (utanfutoObject)
			{
				clp6.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp6.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp6);
			
			CarProperties clp6_2 = new CarProperties();
			clp6_2.utanfuto = "Ut07";
			clp6_2.utanfuto_join = "vontato_utanfuto_07";
			clp6_2.joinedUtanfuto = "Ut06_7_b";
			clp6_2.JoinedCar = "Ut07_b";
			utanfutoObject = GameObject.Find(clp6_2.utanfuto);
			if (utanfutoObject)
			{
				clp6_2.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp6_2.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp6_2);

			CarProperties clp7 = new CarProperties();
			clp7.utanfuto = "Ut09";
			clp7.utanfuto_join = "vontato_utanfuto_09";
			clp7.joinedUtanfuto = "Ut09_b";
			clp7.JoinedCar = "Ut09_b";
			utanfutoObject = GameObject.Find(clp7.utanfuto);
			if (utanfutoObject)
			{
				clp7.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp7.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp7);

			CarProperties clp8 = new CarProperties();
			clp8.utanfuto = "Ut10";
			clp8.utanfuto_join = "vontato_utanfuto_10";
			clp8.joinedUtanfuto = "Ut10_b";
			clp8.JoinedCar = "Ut10_b";
			utanfutoObject = GameObject.Find(clp8.utanfuto);
			if (utanfutoObject)
			{
				clp8.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clp8.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clp8);
			
			CarProperties clpl11 = new CarProperties();
			clpl11.utanfuto = "Ut11";
			clpl11.utanfuto_join = "vontato_utanfuto_11";
			clpl11.joinedUtanfuto = "Ut11_b";
			clpl11.JoinedCar = "Ut11_b";
			utanfutoObject = GameObject.Find(clpl11.utanfuto);
			if (utanfutoObject)
			{
				clpl11.initialPos = new Vector3(utanfutoObject.transform.position.x, utanfutoObject.transform.position.y, utanfutoObject.transform.position.z);
				clpl11.initialRot = new Quaternion(utanfutoObject.transform.rotation.x, utanfutoObject.transform.rotation.y, utanfutoObject.transform.rotation.z, utanfutoObject.transform.rotation.w);
			}
			utPropList.Add(clpl11);
			
			//generate checkers
			checkerTraki = new ColliderFlag();
			checkerUt = new ColliderFlag();
		}
		isInitPlayerCar = false;
		Chechker = GameObject.Find("checker");
		mainCam = GameObject.Find("Main Camera");
		
		TargetArrow = GameObject.Find("path_arrow");
		
		LeftButtonPractice = GameObject.Find("LeftButton");
		RightButtonPractice = GameObject.Find("RightButton");

		
		CargoUnJoinerButton = GameObject.Find("ConnectButton");
		
		GameObject btn = GameObject.Find("FuelButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			// Retargeting is needed because the buttons belong to the loaded scene while GameMain
			// survives from an earlier one.
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		if(CargoUnJoinerButton)
		{
			UIButtonMessage[] comps= CargoUnJoinerButton.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		HelpButton = GameObject.Find("HelpButton");
		if(HelpButton)
		{
			UIButtonMessage[] comps= HelpButton.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		btn = GameObject.Find("PauseButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		btn = GameObject.Find("RestartButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		
		btn = GameObject.Find("BrakeButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		btn = GameObject.Find("GasButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		
		btn = GameObject.Find("LeftButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}
		btn = GameObject.Find("RightButton");
		if(btn)
		{
			UIButtonMessage[] comps= btn.GetComponents<UIButtonMessage>();
			foreach(UIButtonMessage c in comps)
					c.target = this.gameObject;
		}


		if(CargoUnJoinerButton)
		{
			CargoUnJoinerButton.SetActive(false);
		}
	}
	/// <summary>
	/// These handlers are reached by name through the UIButtonMessage components retargeted in
	/// InitLevel; renaming one breaks its button.
	/// </summary>
	void GasButtonPressed()
	{
		bGasButtonPessed = true;
	}
	
	void GasButtonReleased()
	{
		bGasButtonPessed = false;
	}
	
	void BrakeButtonPressed()
	{
		bBrakeButtonPressed = true;
	}
	
	void BrakeButtonReleased()
	{
		bBrakeButtonPressed = false;
	}
	
	void LeftButtonPressed()
	{
		bLeftButtonPressed = true;
	}
	
	void LeftButtonReleased()
	{
		bLeftButtonPressed = false;
	}
	
	void RightButtonPressed()
	{
		bRightButtonPressed = true;
	}
	
	void RightButtonReleased()
	{
		bRightButtonPressed = false;
	}
	
	/// <summary>
	/// The most recently released object, kept until LateUpdate finds the car far enough away to
	/// unfreeze it.
	/// </summary>
	GameObject lastUnjoinedUt;
	
	
	/// <summary>
	/// Only flips the flag. Save persists it, and the quality level changes only the next time Load
	/// runs.
	/// </summary>
	void HQTerrainClicked()
	{
		if(HqTerrain)
		{
			HqTerrain = false;
		}
		else
		{
			HqTerrain = true;
		}
	}
	
	private static string TAG = "GameMainExt";
	
	/// <summary>
	/// Counts joins and releases for the run; only TriggerEnter and UnJoinCargo increment them.
	/// </summary>
	public int hooked_up = 0;
	public int hooked_down = 0;
	
	/// <summary>
	/// level is zero-based, so level 2 reports to LEVEL_3. Values of 15 or more are ignored, while
	/// a negative level throws on the array index.
	/// </summary>
	public void SubmitHiScore( int level, long score )
	{
		string[] boards = { LEADERBOARD_ID_LEVEL_1, LEADERBOARD_ID_LEVEL_2, LEADERBOARD_ID_LEVEL_3, LEADERBOARD_ID_LEVEL_4, LEADERBOARD_ID_LEVEL_5,
			LEADERBOARD_ID_LEVEL_6, LEADERBOARD_ID_LEVEL_7, LEADERBOARD_ID_LEVEL_8, LEADERBOARD_ID_LEVEL_9, LEADERBOARD_ID_LEVEL_10,
			LEADERBOARD_ID_LEVEL_11, LEADERBOARD_ID_LEVEL_12, LEADERBOARD_ID_LEVEL_13, LEADERBOARD_ID_LEVEL_14, LEADERBOARD_ID_LEVEL_15 };
		// Only the first 15 levels have a board.
		if(level < boards.Length)
		{
			Social.ReportScore(score, boards[level], success => Debug.Log("SubmitHiScore: " + success));
		}
	}
	
	public bool bFlurryInitialised=false;
	
	public string intersitialName;
	
	public string intersitialID = "YOUR_ADMOB_SECOND_INTERSTITIAL_UNIT_ID";
	
	int DeviceID = 3;
	
	/// <summary>
	/// Every subscription added here has a matching removal in OnDisable, so a new handler needs
	/// both lines. A duplicate instance also subscribes briefly before Awake's Destroy takes
	/// effect, and then unsubscribes in OnDisable.
	/// </summary>
	void OnEnable()
	{
		TSLogger.DEBUG(TAG, "GameMainExt::OnEnable()");
		
		AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
		AdMobAndroidManager.receivedAdEvent += receivedAdEvent;

		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		
		// Listen to all impression-related events
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
		TapjoyPlugin.getTapPointsSucceeded += HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed += HandleGetTapPointsFailed;
		TapjoyPlugin.spendTapPointsSucceeded += HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed += HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded += HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed += HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned += HandleTapPointsEarned;
		TapjoyPlugin.getFullScreenAdSucceeded += HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed += HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded += HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed += HandleGetDisplayAdFailed;
		TapjoyPlugin.videoAdStarted += HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed += HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted += HandleVideoAdCompleted;
		TapjoyPlugin.viewOpened += HandleViewOpened;
		TapjoyPlugin.viewClosed += HandleViewClosed;
		TapjoyPlugin.showOffersFailed += HandleShowOffersFailed;
		
		
		//for chartboost
		Chartboost.CBManager.didFailToLoadInterstitialEvent += didFailToLoadInterstitialEvent;
		Chartboost.CBManager.didDismissInterstitialEvent += didDismissInterstitialEvent;
		Chartboost.CBManager.didCloseInterstitialEvent += didCloseInterstitialEvent;
		Chartboost.CBManager.didClickInterstitialEvent += didClickInterstitialEvent;
		Chartboost.CBManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
		Chartboost.CBManager.didShowInterstitialEvent += didShowInterstitialEvent;
		Chartboost.CBManager.didFailToLoadMoreAppsEvent += didFailToLoadMoreAppsEvent;
		Chartboost.CBManager.didDismissMoreAppsEvent += didDismissMoreAppsEvent;
		Chartboost.CBManager.didCloseMoreAppsEvent += didCloseMoreAppsEvent;
		Chartboost.CBManager.didClickMoreAppsEvent += didClickMoreAppsEvent;
		Chartboost.CBManager.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
		Chartboost.CBManager.didShowMoreAppsEvent += didShowMoreAppsEvent;
		
		//for iab
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
		TapjoyPlugin.getTapPointsSucceeded -= HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed -= HandleGetTapPointsFailed;
		TapjoyPlugin.spendTapPointsSucceeded -= HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed -= HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded -= HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed -= HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned -= HandleTapPointsEarned;
		TapjoyPlugin.getFullScreenAdSucceeded -= HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed -= HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded -= HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed -= HandleGetDisplayAdFailed;
		TapjoyPlugin.videoAdStarted -= HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed -= HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted -= HandleVideoAdCompleted;
		TapjoyPlugin.viewOpened -= HandleViewOpened;
		TapjoyPlugin.viewClosed -= HandleViewClosed;
		TapjoyPlugin.showOffersFailed -= HandleShowOffersFailed;
		
		
		//for chartboost
		Chartboost.CBManager.didFailToLoadInterstitialEvent -= didFailToLoadInterstitialEvent;
		Chartboost.CBManager.didDismissInterstitialEvent -= didDismissInterstitialEvent;
		Chartboost.CBManager.didCloseInterstitialEvent -= didCloseInterstitialEvent;
		Chartboost.CBManager.didClickInterstitialEvent -= didClickInterstitialEvent;
		Chartboost.CBManager.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		Chartboost.CBManager.didShowInterstitialEvent -= didShowInterstitialEvent;
		Chartboost.CBManager.didFailToLoadMoreAppsEvent -= didFailToLoadMoreAppsEvent;
		Chartboost.CBManager.didDismissMoreAppsEvent -= didDismissMoreAppsEvent;
		Chartboost.CBManager.didCloseMoreAppsEvent -= didCloseMoreAppsEvent;
		Chartboost.CBManager.didClickMoreAppsEvent -= didClickMoreAppsEvent;
		Chartboost.CBManager.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;
		Chartboost.CBManager.didShowMoreAppsEvent -= didShowMoreAppsEvent;
		
		//for iab
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
		AdMobAndroidManager.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		AdMobAndroidManager.receivedAdEvent -= receivedAdEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;

		// Only the registered instance ends the analytics session, so destroying a duplicate
		// leaves the session running.
		if(instance == this)
		{
			Debug.Log("onEndSession FlurryAndroid Plugin");
			FlurryAndroid.onEndSession();
		}
	}
	
	void OnDestroy()
	{
	}

	/// <summary>
	/// Connects Tapjoy with per-platform credentials, starts the analytics session, and sets up
	/// AdMob only when coins were never bought. It then starts Chartboost and authenticates the
	/// local user. A Tapjoy failure calls OnDisable, which removes every plugin subscription,
	/// including the AdMob, Chartboost and billing ones.
	/// </summary>
	public void InitializeExternalPlugins()
	{
	    TSLogger.DEBUG(TAG, "Initialize TapJoy Plugin");
		try
		{
			if (Application.platform == RuntimePlatform.Android)
			   AndroidJNI.AttachCurrentThread();
			TapjoyPlugin.EnableLogging(true);
			if(Application.platform == RuntimePlatform.Android)
         		TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_ANDROID_APP_ID", "YOUR_TAPJOY_ANDROID_SECRET_KEY");
			else if(Application.platform == RuntimePlatform.IPhonePlayer){
				Dictionary<string, string> flags = new Dictionary<string, string>();
				flags.Add("TJC_OPTION_COLLECT_MAC_ADDRESS", "1");
				TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_IOS_APP_ID", "YOUR_TAPJOY_IOS_SECRET_KEY", flags);
			}
			
		}
		catch(Exception ex)
		{
			TSLogger.DEBUG(TAG, "init TapJoy failed: " + ex.Message);
			OnDisable();
		}
		
		Debug.Log("Initialize FlurryAndroid Plugin");
		try{
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
			bFlurryInitialised=true;
		}catch(Exception ex)
		{
			TSLogger.DEBUG(TAG, "init FlurryAndroid failed: " + ex.Message);
		}
		
		adMobPublisherId="YOUR_ADMOB_BANNER_UNIT_ID";
		
		 TSLogger.DEBUG(TAG, "Initialize Admob Plugin");
		try{
			if(!bCoinBuyed)
			{
				TSLogger.DEBUG(TAG, "Admob Initialization start. id: "+adMobPublisherId);
				AdMobAndroid.init ("YOUR_ADMOB_BANNER_UNIT_ID");
				AdMobAndroid.createBanner(AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.TopCenter );
				AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			}
		}catch(Exception ex)
		{
			TSLogger.DEBUG(TAG, "init Admob failed: " + ex.Message);
		}
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
		Social.localUser.Authenticate(ProcessAuthentication);

	}
	
	/// <summary>
	/// Marks an interstitial as shown even when it is skipped. It requests the Chartboost "Default"
	/// placement only when coins were not bought and the cool-down flag bShowed is clear;
	/// FixedUpdate clears bShowed after about 60 seconds. If Chartboost cannot load,
	/// didFailToLoadInterstitialEvent falls back to AdMob.
	/// </summary>
	public void ShowAdmobIntersitial(String placement)
	{
		bIntersitialShowed=true;
		
		if(!bCoinBuyed){
			if(bShowed==false)
			{
			intersitialName=placement;
			Debug.Log("ShowAdmobIntersitial ["+placement+"]");
			Chartboost.CBBinding.showInterstitial("Default");
			bShowed=true;
			}
		}
	}
	
	void createBanner()
	{
		if(bCoinBuyed)
		{
			return;
		}
		TSLogger.DEBUG(TAG, "createBanner");
		AdMobAndroid.createBanner(AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.TopCenter );
	}
	
	/// <summary>
	/// ShowIAdBanner yields one frame and ends, so the coroutine has no lasting effect.
	/// </summary>
	void initBanner()
	{
		if(!bCoinBuyed && !bAppCracked)
		{
			StartCoroutine(ShowIAdBanner());
		}
	}
	
	private void ProcessAuthentication(bool succes)
	{
		if (succes)
		{
			Debug.Log("Authentichated");
		}
		else
		{
			Debug.Log("Authentication failed");   
		}
	}
	
	public IEnumerator ShowIAdBanner()
	{
		yield return null;
	}
	
	float mBannerDisplayedTimeDiff=0.0f;
	
	bool IsBannerDisplayed=false;
	bool IsBannerDestroyable=false;
	
	bool bBannerInit=false;
	
	int bannerPosX;
	int bannerPosY;
	
	/// <summary>
	/// Called from LateUpdate. Once the save is loaded and coins were not bought, it creates the
	/// AdMob banner when enableBanner is set. bAdmobCreated is only ever set to true, so the banner
	/// is created at most once per run.
	/// </summary>
	public void AdwhirlUpdate(){
		if(!bSaveLoaded)
			return;
		
		if(bCoinBuyed)
			return;
			
            if (enableBanner == true && bAdmobCreated==false) {
                 
				if(bAdmobCreated==false)
				{
					Debug.Log("OpenGoogleAd update function");
					createBanner();
					bAdmobCreated=true;
				}
			 AdmobBannerChkTime=0;
			}
	}
	
	/// <summary>
	/// Inserts or overwrites, so repeated keys keep the last value.
	/// </summary>
	public void AddTapJoyValueToDictionary(String key, String val)
	{
		if(mTapJoyData==null)
		{
			mTapJoyData = new Dictionary<String, String>();
		}
		if (mTapJoyData.ContainsKey(key))
        {
			mTapJoyData[key] = val;
        }
		else
			mTapJoyData.Add(key, val);
	}
	
	public Dictionary<string, string> mTapJoyData;
	
	/// <summary>
	/// Registers a product by display name with its store key and coin value. A repeated name makes
	/// Dictionary.Add throw, after productIdentifiers and productSize have already advanced.
	/// </summary>
	public void AddIABValueToDictionary(String name, String key, String val)
	{
		if(mIABData==null)
		{
			mIABData = new Dictionary<String, IABStruct>();
		}
		productIdentifiers[productSize]=name;
		productSize++;
		
		mIABData.Add(name, new IABStruct(){_key = key, _val = val});
	}
	
	public Dictionary<string, IABStruct> mIABData;
	
	public string[] productIdentifiers;

	public string adMobPublisherId;

	/// <summary>
	/// Once billing is available, asks the store for the coin products so that earlier purchases
	/// are replayed through queryInventorySucceededEvent.
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		IsBillingSupported=true;
		string[] skus = { "farm_coins_a", "farm_coins_b", "farm2_coins_c","farm_coins_d","farm_coins_e","farm_coins_f","farm_coins_g" };
		GoogleIAB.queryInventory( skus );
	}

	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
		IsBillingSupported=false;
	}

	/// <summary>
	/// Replays each owned purchase through purchaseReset, which grants or removes coins. It then
	/// consumes every Cancelled, Refunded or Purchased product so the store allows it to be bought
	/// again.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		List<string> productIDs = new List<string>();
		
		Debug.Log( "queryInventorySucceededEvent" );
		
		for(int i=0,iLen=purchases.Count;i<iLen;i++)
		{
			purchaseReset(purchases[i]);

			if(purchases[i].purchaseState==GooglePurchase.GooglePurchaseState.Cancelled || purchases[i].purchaseState==GooglePurchase.GooglePurchaseState.Refunded || purchases[i].purchaseState==GooglePurchase.GooglePurchaseState.Purchased)
			{
				productIDs.Add(purchases[i].productId);		
			}
			
		} 
		
		int totalCount = productIDs.Count;

		if(totalCount>0)
		{
			string[] productIDS = new string[totalCount];
			
			for(int i=0;i<totalCount;i++)
			{
				productIDS[i] = productIDs[i];	
			}
			
			GoogleIAB.consumeProducts(productIDS);
		}
		
	}

	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	/// <summary>
	/// Matches the product to an mIABData entry by store key, so that dictionary must be filled
	/// first. The entry's value is parsed as a coin count. A purchase adds the coins, marks coins
	/// bought, removes the banner and saves; a refund takes the coins back and re-enables the
	/// banner. The logged figure is in thousands, so 25000 coins logs "25". A value that fails to
	/// parse changes nothing.
	/// </summary>
	void purchaseReset(GooglePurchase purchase){
	
		if(purchase.purchaseState==GooglePurchase.GooglePurchaseState.Purchased)
		{
			Debug.Log("InApp_TransactionFinish:"+purchase.productId);
			
		    foreach (KeyValuePair<string, IABStruct> val in mIABData) {
				if(val.Value._key == purchase.productId){
					int coinVal=0;
					if(Int32.TryParse(val.Value._val, out coinVal)){
						string eventVal=String.Format("{0}",coinVal/1000);
						Dictionary<string, string> logEvent = new Dictionary<string, string>();
						
						logEvent.Add("Coin" , eventVal);
						FlurryAndroid.logEvent("coinshop_coins_purchased", logEvent);
						
						AwardTapPoints(coinVal);
						bCoinBuyed=true;
						enableBanner= false;
						RemoveBannerAd();
						
						GoogleIAB.consumeProduct(purchase.productId);
						Save();
					}
					break;
				}
			}
		}

		if(purchase.purchaseState==GooglePurchase.GooglePurchaseState.Refunded)
		{
			Debug.Log("InApp_Transaction_REFUNDED :"+purchase.productId);
			foreach (KeyValuePair<string, IABStruct> val in mIABData) {
				if(val.Value._key == purchase.productId){
					int coinVal=0;
					if(Int32.TryParse(val.Value._val, out coinVal)){
						string eventVal=String.Format("{0}",coinVal/1000);
						Dictionary<string, string> logEvent = new Dictionary<string, string>();
						
						logEvent.Add("Coin" , eventVal);
						FlurryAndroid.logEvent("coinshop_coins_refund", logEvent);
						
						SpendTapPoints(coinVal);
						bCoinBuyed=false;
						enableBanner = true;
						GoogleIAB.consumeProduct(purchase.productId);
						Save();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Uses the same grant and refund rules as purchaseReset, and additionally consumes cancelled
	/// purchases so the product can be bought again.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ){
		Debug.Log( "purchaseSucceededEvent: " + purchase );

		if(purchase.purchaseState==GooglePurchase.GooglePurchaseState.Purchased)
		{
			Debug.Log("InApp_TransactionFinish:"+purchase.productId);
			
		    foreach (KeyValuePair<string, IABStruct> val in mIABData) {
				if(val.Value._key == purchase.productId){
					int coinVal=0;
					if(Int32.TryParse(val.Value._val, out coinVal)){
						string eventVal=String.Format("{0}",coinVal/1000);
						Dictionary<string, string> logEvent = new Dictionary<string, string>();
						
						logEvent.Add("Coin" , eventVal);
						FlurryAndroid.logEvent("coinshop_coins_purchased", logEvent);
						
						AwardTapPoints(coinVal);
						bCoinBuyed=true;
						enableBanner= false;
						RemoveBannerAd();
						
						GoogleIAB.consumeProduct(purchase.productId);
						Save();
					}
					break;
				}
			}
		}

		if(purchase.purchaseState==GooglePurchase.GooglePurchaseState.Refunded)
		{
			Debug.Log("InApp_Transaction_REFUNDED :"+purchase.productId);
			
			foreach (KeyValuePair<string, IABStruct> val in mIABData) {
				if(val.Value._key == purchase.productId){
					int coinVal=0;
					if(Int32.TryParse(val.Value._val, out coinVal)){
						string eventVal=String.Format("{0}",coinVal/1000);
						Dictionary<string, string> logEvent = new Dictionary<string, string>();
						
						logEvent.Add("Coin" , eventVal);
						FlurryAndroid.logEvent("coinshop_coins_refund", logEvent);
						
						SpendTapPoints(coinVal);
						bCoinBuyed=false;
						enableBanner = true;
						GoogleIAB.consumeProduct(purchase.productId);
						Save();
					}
					break;
				}
			}
		}
		
		if(purchase.purchaseState==GooglePurchase.GooglePurchaseState.Cancelled)
		{
			GoogleIAB.consumeProduct(purchase.productId);
		}
		
		
	}

	void purchaseFailedEvent( string error ){
		Debug.Log( "purchaseFailedEvent: " + error );
	}

	void consumePurchaseSucceededEvent( GooglePurchase purchase ){
	}

	void consumePurchaseFailedEvent( string error ){
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
	string currentBuyableProductIdentifier=string.Empty;
	
	/// <summary>
	/// Does nothing until the billing-supported event has set IsBillingSupported.
	/// </summary>
	public void PurchaseProduct(String productID)
	{
		TSLogger.DEBUG(TAG, "PurchaseProduct(" + productID + ")");
	  
		if(IsBillingSupported)
		{
			GoogleIAB.purchaseProduct(productID);
		}
	}
	
	/// <summary>
	/// Looks up by display name and buys by the stored store key. Unlike PurchaseProduct, it does
	/// not check IsBillingSupported.
	/// </summary>
	public void DisplayIABData(string id)
	{
		if(mIABData.ContainsKey(id))
		{
			TSLogger.DEBUG(TAG, "GoogleIAB.purchaseProduct: "+id);
			GoogleIAB.purchaseProduct(mIABData[id]._key);
		}
	}
	
	void dismissingScreenEvent()
	{
		Debug.Log("dismissingScreenEvent");
	}
	
	/// <summary>
	/// With IsBannerDestroyable false, RemoveBannerAd skips the hide and destroy calls.
	/// </summary>
	void failedToReceiveAdEvent(string error)
	{
		TSLogger.INFO(TAG, "failedToReceiveAdEvent called:" + error);
		IsBannerDisplayed = true;
		IsGetBannerAdCalled = false;
		IsBannerDestroyable = false;
	}
	
	void leavingApplicationEvent()
	{
		Debug.Log("leavingApplicationEvent");
	}
	
	void presentingScreenEvent()
	{
		Debug.Log("presentingScreenEvent");
	}
	
	void receivedAdEvent()
	{
		TSLogger.DEBUG(TAG, "receivedAdEvent");
		IsBannerDisplayed = true;
		IsGetBannerAdCalled = false;
		IsBannerDestroyable = true;
	}
	
	void interstitialDismissingScreenEvent()
	{
		Debug.Log("interstitialDismissingScreenEvent");
	}
	
	/// <summary>
	/// Requests a fresh AdMob interstitial after a failed load, unless coins were bought.
	/// </summary>
	void interstitialFailedToReceiveAdEvent(string error)
	{
		if(bCoinBuyed)
			return;
		
		Debug.Log("interstitialFailedToReceiveAdEvent: " + error);
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	}
	
	void interstitialLeavingApplicationEvent()
	{
		Debug.Log("interstitialLeavingApplicationEvent");
	}
	
	void interstitialPresentingScreenEvent()
	{
		Debug.Log("interstitialPresentingScreenEvent");
	}
	
	void interstitialReceivedAdEvent()
	{
		Debug.Log("interstitialReceivedAdEvent");
	}
	
	/// <summary>
	/// Hides and destroys the banner only if one was received, then clears both banner flags either
	/// way.
	/// </summary>
	public void RemoveBannerAd() {
		TSLogger.INFO(TAG, "RemoveBannerAd called | IsBannerDestroyable: " + IsBannerDestroyable);
		if(IsBannerDestroyable)
		{
			AdMobAndroid.hideBanner(true);
         	AdMobAndroid.destroyBanner();
		}
		IsBannerDisplayed=false;
		IsBannerDestroyable=false;
	}
	public void HandleTapjoyConnectSuccess(){
		Debug.Log("C#: HandleTapjoyConnectSuccess");
		
	}
	
	public void HandleTapjoyConnectFailed(){
		Debug.Log("C#: HandleTapjoyConnectFailed");
		
	}
	
	/// <summary>
	/// Reconciles the server balance with CoinNum. A higher server value is adopted: 5200 against
	/// 5000 adds 200. A lower one is raised on the server instead: 4800 against 5000 awards 200
	/// there and leaves CoinNum at 5000.
	/// </summary>
	void HandleGetTapPointsSucceeded(int points)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetTapPointsSucceeded( " + points.ToString()+" )");
		int deltaCoin = points - CoinNum;
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetTapPointsSucceeded(deltacoin= " + deltaCoin.ToString()+" )");
		
		if(deltaCoin >= 0) {
			CoinNum += deltaCoin;
		} else {
			TapjoyPlugin.AwardTapPoints(CoinNum - points);
		}
		
		IsGetPlayerCoinsUpdated = true;
	}

	public void HandleGetTapPointsFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetTapPointsFailed");
	}

	/// <summary>
	/// Subtracts the confirmed amount from the pending total that SpendTapPoints accumulated.
	/// </summary>
	public void HandleSpendTapPointsSucceeded(int points)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleSpendTapPointsSucceeded: " + points);
		spendedTapPoints = spendedTapPoints - points;
	}
	
	/// <summary>
	/// Retries with the whole pending total, not just the failed amount.
	/// </summary>
	public void HandleSpendTapPointsFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleSpendTapPointsFailed");
		TapjoyPlugin.SpendTapPoints(spendedTapPoints);
	}

	public void HandleAwardTapPointsSucceeded()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleAwardTapPointsSucceeded");
	}

	public void HandleAwardTapPointsFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleAwardTapPointsFailed");
	}

	/// <summary>
	/// Only logs the event and shows the plugin's alert. CoinNum catches up through the
	/// GetTapPoints request made on resume.
	/// </summary>
	public void HandleTapPointsEarned(int points)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "CurrencyEarned: " + points.ToString());
		Dictionary<string, string> dictionary = new Dictionary<string, string>();

		dictionary.Add("points" , points.ToString());
		FlurryAndroid.logEvent("CurrencyEarned", dictionary, false);
		
		TapjoyPlugin.ShowDefaultEarnedCurrencyAlert();
	}
	public void HandleGetFullScreenAdSucceeded()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetFullScreenAdSucceeded");
		TapjoyPlugin.ShowFullScreenAd();
	}

	public void HandleGetFullScreenAdFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetFullScreenAdFailed");
	}

	public void HandleGetDisplayAdSucceeded()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetDisplayAdSucceeded");
	}

	public void HandleGetDisplayAdFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleGetDisplayAdFailed");
	}

	public void HandleVideoAdStarted()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleVideoAdStarted");
	}
	
	public void HandleVideoAdFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleVideoAdFailed");
	}

	public void HandleVideoAdCompleted()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleVideoAdCompleted");
	}
	
	public void HandleViewOpened(TapjoyViewType viewType)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleViewOpened of view type " + viewType.ToString());
	}
	
	public void HandleViewClosed(TapjoyViewType viewType)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleViewClosed of view type " + viewType.ToString());
	}
	
	public void HandleShowOffersFailed()
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "HandleShowOffersFailed");
	}

	/// <summary>
	/// Deducts locally at once and adds the amount to the pending total until the server confirms.
	/// For example, two spends of 300 before any callback leave 600 pending.
	/// </summary>
	public void SpendTapPoints(int amount)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "SpendTapPoints(" + amount + ")");
		
		CoinNum -= amount;
		
		spendedTapPoints += amount;
		
		TapjoyPlugin.SpendTapPoints(amount);
	}
	
	/// <summary>
	/// Adds locally and on the server at the same time; nothing is tracked while the award is
	/// pending.
	/// </summary>
	public void AwardTapPoints(int amount)
	{
		AssemblyCSharp.TSLogger.DEBUG(TAG, "AwardTapPoints(" + amount + ")");
		
		CoinNum += amount;
		
		TapjoyPlugin.AwardTapPoints(amount);
	}
	
	/// <summary>
	/// With coins not bought, falls back to a ready AdMob interstitial and immediately requests the
	/// next one.
	/// </summary>
	void didFailToLoadInterstitialEvent(string location, Chartboost.CBManager.CBImpressionError error)
	{
		Debug.Log(string.Format("didFailToLoadInterstitialEvent: {0} at location {1}", error, location));
		
		if(bCoinBuyed)
			return;
		
		if(AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		}
	}
	
	void didDismissInterstitialEvent(string location)
	{
		Debug.Log("didDismissInterstitialEvent: " + location);
	}
	
	void didCloseInterstitialEvent(string location)
	{
		Debug.Log("didCloseInterstitialEvent: " + location);
	}
	
	void didClickInterstitialEvent(string location)
	{
		Debug.Log("didClickInterstitialEvent: " + location);
	}
	
	void didCacheInterstitialEvent(string location)
	{
		Debug.Log("didCacheInterstitialEvent: " + location);
	}
	
	/// <summary>
	/// Caches the next "Default" interstitial as soon as one is shown, so a later
	/// ShowAdmobIntersitial can display without a load wait.
	/// </summary>
	void didShowInterstitialEvent(string location)
	{
		Debug.Log("didShowInterstitialEvent: " + location);
		Chartboost.CBBinding.cacheInterstitial("Default");
	}
	
	void didFailToLoadMoreAppsEvent(Chartboost.CBManager.CBImpressionError error)
	{
		Debug.Log(string.Format("didFailToLoadMoreAppsEvent: {0}", error));
	}
	
	void didDismissMoreAppsEvent()
	{
		Debug.Log("didDismissMoreAppsEvent");
	}
	
	void didCloseMoreAppsEvent()
	{
		Debug.Log("didCloseMoreAppsEvent");
	}
	
	void didClickMoreAppsEvent()
	{
		Debug.Log("didClickMoreAppsEvent");
	}
	
	void didCacheMoreAppsEvent()
	{
		Debug.Log("didCacheMoreAppsEvent");
	}
	
	void didShowMoreAppsEvent()
	{
		Debug.Log("didShowMoreAppsEvent");
	}

	public void ShowOffers()
	{
		TapjoyPlugin.ShowOffersWithCurrencyID("YOUR_TAPJOY_ANDROID_APP_ID", true);
	}
	
	/// <summary>
	/// Set by ShowAdmobIntersitial and by opening the level selector; cleared on resume, so at most
	/// one resume interstitial follows each pause.
	/// </summary>
	public bool bIntersitialShowed=false;
	
	public bool bAplicationPaused=false;
	
	/// <summary>
	/// The interstitial cool-down flag, together with its timer displayTime, both managed by
	/// FixedUpdate.
	/// </summary>
	public bool bShowed=false;
	
	float displayTime=0;
	
	public void GetPlayerTapPointsTotal()
	{
		TSLogger.DEBUG(TAG, "TapjoyPlugin.GetTapPoints()");
		TapjoyPlugin.GetTapPoints();
	}
	
	public int OldCoin = 0;
	
	/// <summary>
	/// Coins deducted locally but not yet confirmed by the server.
	/// </summary>
	public int spendedTapPoints=0;
	
	private bool bAdmobCreated = false;
	
	private bool bAdmobBannerClicked = false;
	
	private bool bEnableShowAdmobBanner = false;
	
	private double AdmobBannerChkTime = 0;
	
	/// <summary>
	/// Set at the end of Load; AdwhirlUpdate creates no banner before it.
	/// </summary>
	public bool bSaveLoaded=false;
	

	public bool bUpdateTapjoy = false;
	
	//SAVE FUNCTIONS
	private static FileInfo GetPlayerDataFileInfo()
	{
		// Returns the FarmDriver.dat path inside persistentDataPath, creating the directory first
		// if needed. A creation failure is only logged, so the returned path may point into a
		// directory that does not exist. Backslashes are turned into forward slashes.
		string persistentDataPath = Application.persistentDataPath;
		
		try
		{
			DirectoryInfo dataDirectoryInfo = new DirectoryInfo(persistentDataPath);
	           
            if (!dataDirectoryInfo.Exists )
            {
				dataDirectoryInfo.Create();
			}
		} 
		catch(Exception e) 
		{
			TSLogger.ERROR("PlayerInfoStruct", e.Message);
  		}
			       
		string dataPath = Path.Combine(persistentDataPath, "FarmDriver.dat");
		dataPath = dataPath.Replace("\\", "/");
		   
      	FileInfo dataPathInfo = new FileInfo(dataPath);
		return dataPathInfo;
	}

	/// <summary>
	/// Gates PurchaseProduct; set by the billing events subscribed in OnEnable.
	/// </summary>
	bool IsBillingSupported=false;
	bool IsGetBannerAdCalled = false;
	bool IsFeaturedAppLoaded = false; 
	bool IsFeaturedAppDisplayed = false;
	bool IsGetPlayerCoinsCalled = false;
	bool IsGetPlayerCoinsUpdated = false;

	/// <summary>
	/// Next free slot in productIdentifiers, advanced by AddIABValueToDictionary.
	/// </summary>
	int productSize=0;
}
