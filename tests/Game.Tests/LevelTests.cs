/*
 * Boots a new GameHost for each test and walks the menu as the player would. It then drives the
 * level with host command strings and frame steps and checks GameMain's fields, object positions,
 * label texts and the open windows. Start must run first, because h and the accessors M, Level,
 * Car and Fuel all read live state through it. Presence and removal of objects are checked by
 * looking up GameObjects by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level through the host (J13-J19): start, driving, hitching, delivery, pause and restart, fuel, help;
// then the rules they rest on.
[Collection("engine")]
public class LevelTests
{
	const string T = "Traktor01_join(Clone)";
	GameHost h;
	GameMain M { get { return h.Main; } }
	/// <summary>
	/// Read again on each use, so after a finish it follows CurrentHaulageLevel to the next level.
	/// </summary>
	LevelDescriptor Level { get { return M.LevelHaulage[M.CurrentHaulageLevel]; } }
	CarControll Car { get { return Go(T).GetComponent<CarControll>(); } }
	float Fuel { get { return M.Traktors[0].iCurrentFuel; } }

	static GameObject Go(string name) { return GameObject.Find(name); }
	static string Label(string name) { return Go(name).GetComponent<UILabel>().text; }

	// Starts a level as the menu does (its buttons live elsewhere): the mode, the level, then the garage's Next.
	void Start(int mode, int level = 0)
	{
		h = TestHost.Boot();
		M.GameMode = mode;
		// Clears level 0's selection unless level 0 is the one wanted, then selects and unlocks
		// the wanted level. For level 0, both lines set the same flag to true.
		M.LevelHaulage[0].bSelected = level == 0;
		M.LevelHaulage[level].bSelected = M.LevelHaulage[level].bUnlocked = true;
		// Practice goes from the mode selector straight to the garage.
		string[] steps = { "Button_OnPlay", "ModeSelectorNextButton", "LevelSelectorNextButton", "Button_GarageNext" };
		foreach (string s in steps.Where(s => mode == 1 || s != "LevelSelectorNextButton")) Go("Player").SendMessage(s);
		// Three frames give the game time to act on the messages before the test looks at the
		// scene.
		h.Frames(3);
	}

	// A haulage level ready to drive: the assignment confirmed, the first level's tutorial cancelled.
	void Play(int level)
	{
		Start(1, level);
		Do("click ButtonOk");
		// This step must come after ButtonOk, because the first level's tutorial question opens
		// only once the assignment is confirmed, as J19 shows.
		if (level == 0) Do("click ButtonCancel");
	}

	// Host commands, two frames after each; the last one's output.
	string Do(params string[] lines)
	{
		string r = "";
		// Two frames after each command let the scripts react before the next one; the output of
		// every command but the last is dropped.
		foreach (string l in lines) { r = h.Do(l); h.Frames(2); }
		return r;
	}

	/// <summary>
	/// Picks the window line out of the state dump. With nothing open, it trims down to the bare
	/// label, which J18 checks for.
	/// </summary>
	string Windows() { return h.State().Split('\n').First(l => l.StartsWith("windows:")).Trim(); }

	// Levels 1 and 2: Ut01 waits on the barn spot (0 0 20); the hitch sits 2.5 behind the tractor, the join point
	// 2.5 before the trailer. The field (60 0 60) is the target.
	void HookUt01() { Do("move " + T + " 0 0.8 25", "stay " + T + " vontato_utanfuto_01"); }
	void Deliver() { Do("move " + T + " 60 0 60", "enter " + T + " Plane", "click ConnectButton"); }

	[Fact]
	public void J13_HaulageStartSpawnsTheTractorPutsTheTrailerOnTheStartSpotAndShowsTheAssignment()
	{
		Start(1);
		Assert.True(M.bLevelLoaded);
		Assert.Equal(Vector3.zero, Go(T).transform.position);
		Assert.Equal(Go(T).transform, Go("Main Camera").GetComponent<CameraAttacher>().target);
		Assert.Equal(new Vector3(0, 0.8f, 20), Go("Ut01").transform.position);
		// The waiting trailer stays kinematic until it is hooked, and Ut02 stays hidden until
		// UnhideAllCar.
		Assert.True(Go("Ut01").rigidbody.isKinematic);
		Assert.Null(Go("Ut02"));
		Assert.Equal("windows: AssignmentWindow", Windows());
		Assert.Equal("Deliver [57F055]no[-] cargo from the [57F055]barn[-] to the [57F055]field[-]", Label("AssignmentMessage"));
		Level.UnhideAllCar();
		Assert.NotNull(Go("Ut02"));
	}

	[Fact]
	public void J14_GasAndSteerButtonsTurnIntoTorqueAndSteeringTheSpeedShowsAndTheCameraFollows()
	{
		Start(2);
		Assert.NotNull(Go("Ut11"));
		// In practice mode the Time label shows the coins, 5,000 at the start.
		Assert.Equal("Coins: 5,000", Label("Time"));
		Do("press GasButton", "press LeftButton");
		h.Frames(10);
		Assert.Equal(50f, Car.BackLeftWheel.motorTorque);
		Assert.Equal(-25f, Car.FrontRightWheel.steerAngle);
		Do("release GasButton", "release LeftButton", "rpm " + T + " 40", "move " + T + " 10 0 10");
		Assert.Equal(0f, Car.BackRightWheel.motorTorque);
		Assert.Equal("7 km/h", Label("kmLabel"));
		// With the tractor unrotated at (10, 0, 10), the camera sits 8 above it and 10 behind it,
		// at (10, 8, 0).
		Assert.Equal(new Vector3(10, 8, 0), Go("Main Camera").transform.position);
	}

	[Fact]
	public void J15_TheHookSwapsInTheJoinedTrailerAndDisconnectDropsIt()
	{
		Play(1);
		HookUt01();
		GameObject joined = Go("Ut01_b(Clone)");
		Assert.Null(Go("Ut01"));
		Assert.Equal(joined.rigidbody, Go(T).GetComponent<CharacterJoint>().connectedBody);
		Assert.NotNull(Go("ConnectButton"));
		Assert.NotNull(Go("checker"));
		// Disconnecting away from the field delivers nothing. The trailer goes back to its start
		// spot under Player_UTS, not where it was left, and FinishedTurn stays 0.
		Do("move " + T + " 30 0 30", "click ConnectButton");
		Assert.False(M.bCargoJoined);
		Assert.Null(Go("Ut01_b(Clone)"));
		Assert.Null(Go(T).GetComponent<CharacterJoint>());
		Assert.Null(Go("ConnectButton"));
		GameObject dropped = Go("Ut01(Clone)");
		Assert.Equal("Player_UTS", dropped.transform.parent.name);
		Assert.Equal(new Vector3(0, 0.8f, 20), dropped.transform.position);
		Assert.Equal(0, Level.FinishedTurn);
	}

	[Fact]
	public void J16_DeliveringTheLastTurnFinishesTheLevelRewardsUnlocksAndReportsTheTime()
	{
		Play(0);
		HookUt01();
		// Touching Wall01 while on the field holds off the finish; leaving Wall01 lets the
		// disconnect finish the level.
		Do("move " + T + " 60 0 60", "enter " + T + " Plane", "enter " + T + " Wall01");
		Assert.False(M.TargetFinished);
		Do("exit " + T + " Wall01", "click ConnectButton");
		Assert.Equal("windows: FinishWindow", Windows());
		FinishWindowHelper fh = Go("FinishWindow").GetComponent<FinishWindowHelper>();
		Assert.True(fh.TreeStar.activeSelf && !fh.TwoStar.activeSelf && !fh.OneStar.activeSelf);
		Assert.Equal("Overall reward: 1100 coins", Label("OwerallLabel"));
		// The time is read before the click and rounded up to whole seconds; it is the value
		// reported to the first level's board.
		long seconds = Mathf.CeilToInt((float)M.restSeconds);
		Do("click ButtonFinishOk");
		// The 5,000 starting coins plus the 1100 reward.
		Assert.Equal(6100, M.CoinNum);
		Assert.Equal(3, M.LevelHaulage[0].GetStarNum());
		// Three stars unlock level 1 and move the selection to it.
		Assert.True(M.LevelHaulage[1].isUnlocked() && M.LevelHaulage[1].bSelected && !M.LevelHaulage[0].bSelected);
		Assert.Equal(new KeyValuePair<string, long>("farmdriver_board_id_level_1", seconds), Social.Reports.Last());
		Assert.Equal(6, M.GameState);
		Assert.Contains("panels: LevelSelector", h.State());
		Go("Player").SendMessage("LevelSelectorNextButton");
		Go("Player").SendMessage("Button_GarageNext");
		h.Frames(3);
		Assert.Equal(1, M.CurrentHaulageLevel);
		Assert.NotNull(Go(T));
	}

	[Fact]
	public void ARunOfHoursShowsItsHoursAndStillFinishesWithNoStars()
	{
		Play(0);
		// The clock shows whole seconds rounded up; the frames add their part of a second.
		M.restSeconds = 1499;
		h.Frames(2);
		// 1499 seconds plus the two frames' part of a second rounds up to 1500 s, shown as
		// 00:25:00. Below, 35999 rounds up to 36000 s, shown as 10:00:00.
		Assert.Equal("00:25:00", Label("Time"));
		HookUt01();
		M.restSeconds = 10 * 3600 - 1;
		h.Frames(2);
		Assert.Equal("10:00:00", Label("Time"));
		Deliver();
		// Past every star limit, the run still earns a reward of 100 coins but keeps no star.
		Assert.Equal("Overall reward: 100 coins", Label("OwerallLabel"));
		Do("click ButtonFinishOk");
		Assert.Equal(5100, M.CoinNum);
		Assert.Equal(0, M.LevelHaulage[0].GetStarNum());
		Assert.Empty(TestHost.Faults());
	}

	[Fact]
	public void J16_AFinishedTurnSetsUpTheNextScenarioAndShowsItsAssignment()
	{
		Play(5);
		// The tractor is put at (-60, 0.8, 65) to hook that level's first trailer through
		// vontato_utanfuto_04, then it delivers to the field.
		Do("move " + T + " -60 0.8 65", "stay " + T + " vontato_utanfuto_04", "move " + T + " 60 0 60", "enter " + T + " Plane", "click ConnectButton");
		Assert.Equal(1, Level.FinishedTurn);
		Assert.Equal(1, Level.currentScenario);
		Assert.Null(Go("Lucerna(Clone)"));
		// The next scenario starts where the last one ended: its trailer Ut01 waits on the field,
		// and the first scenario's Lucerna load is gone.
		Assert.Equal(new Vector3(60, 0.8f, 60), Go("Ut01").transform.position);
		Assert.Equal("windows: AssignmentWindow", Windows());
		Assert.Equal("Deliver [57F055]no[-] cargo from the [57F055]field[-] to the [57F055]barn[-]", Label("AssignmentMessage"));
		Do("click ButtonOk");
		Assert.Equal("1/2", Label("MissionCount"));
	}

	[Fact]
	public void J17_PauseResumesRestartResetsTheLevelAndTheMainMenuEndsIt()
	{
		Play(1);
		Do("click PauseButton");
		Assert.Equal("windows: PauseWindow", Windows());
		// Pausing makes the tractor kinematic and stops the clock, so 30 frames leave restSeconds
		// unchanged.
		Assert.True(Go(T).rigidbody.isKinematic);
		double t = M.restSeconds;
		h.Frames(30);
		Assert.Equal(t, M.restSeconds);
		Do("click ButtonCancel");
		Assert.False(Go(T).rigidbody.isKinematic);
		Assert.True(M.restSeconds > t);
		HookUt01();
		Do("click RestartButton", "click ButtonRestart");
		Assert.False(M.bCargoJoined);
		Assert.Equal(new Vector3(0, 0.8f, 20), Go("Ut01(Clone)").transform.position);
		Assert.Null(Go("Ut01_b(Clone)"));
		Assert.True(M.restSeconds < 0.1);
		Do("click PauseButton", "click ButtonMainMenu");
		Assert.Equal(2, M.GameState);
		Assert.Contains("panels: MainMenu", h.State());
		Assert.Null(Go(T));
		// Returning to the menu leaves a single GameMain, with no second copy.
		Assert.Single(Object.FindObjectsOfType(typeof(GameMain)));
		Assert.Empty(TestHost.Faults());
	}

	[Fact]
	public void J18_AnEmptyTankStopsTheTractorThenRefillsForCoinsOrForFree()
	{
		Play(1);
		M.Traktors[0].iCurrentFuel = 0.1f;
		// At 60 frames a second, 70 frames pass the next once-a-second charge. That charge takes
		// the last 0.1 and empties the tank to 0.
		h.Frames(70);
		Assert.Equal(0f, Fuel);
		// An empty tank turns the gauge needle to 120 degrees and brakes the back wheels with a
		// torque of 900000.
		Assert.Equal(120f, Go("fuelMutato").transform.eulerAngles.z, 2);
		Assert.Equal(900000f, Car.BackLeftWheel.brakeTorque);
		Assert.Equal("windows: FuelNeedWindow", Windows());
		Do("click FuelButton");
		Assert.Equal("windows: FuelBuyWindow", Windows());
		Do("click ButtonRefill");
		Assert.Equal(120f, Fuel);
		// A full refill to 120 costs 1200 of the 5,000 starting coins.
		Assert.Equal(3800, M.CoinNum);
		Assert.Equal("windows:", Windows());
		M.Traktors[0].iCurrentFuel = 0.1f;
		h.Frames(70);
		Do("click ButtonGetFuel");
		// 80 * 60 frames is 80 seconds at 60 frames a second; by then the fuel has come back to
		// 120 with no coins spent.
		h.Frames(80 * 60);
		Assert.Equal(120f, Fuel);
		Assert.Equal(3800, M.CoinNum);
		Assert.Equal("windows:", Windows());
	}

	[Fact]
	public void J19_TheAssignmentTheFirstLevelsTutorialPagesAndThePathArrowGuideThePlayer()
	{
		Start(1);
		Do("click ButtonOk");
		Assert.StartsWith("Are you playing", Label("Message"));
		Do("click ButtonFirst");
		Assert.StartsWith("Welcome to the Farm", Label("Message"));
		pathArrow arrow = Go("path_arrow").GetComponent<pathArrow>();
		Assert.Equal(Go("Loc_Barn"), arrow.target);
		Do("click ButtonOk", "enter Ut01 TrJoin");
		Assert.StartsWith("Now connect", Label("Message"));
		Do("click ButtonOk");
		HookUt01();
		Assert.StartsWith("Now take the cargo", Label("Message"));
		Do("click ButtonOk");
		Assert.Equal(Go("Loc_Field"), arrow.target);
		Do("move " + T + " 60 0 60", "enter " + T + " Plane");
		Assert.StartsWith("Now press the disconnect", Label("Message"));
		Do("click ButtonOk", "click HelpButton");
		Assert.Equal("windows: AssignmentWindow", Windows());
	}

	[Fact]
	public void WhileATutorialWindowShowsThePracticeHudLabelsHide()
	{
		Start(2);
		h.Frames(10);
		Assert.Contains("Dist: 0 km", GUI.Labels);
		// GUI.Labels holds the labels of the last frame, so it shows whether the practice HUD
		// lines were drawn while the tutorial window is active.
		GameObject tutorial = Go("Main Camera").GetComponent<LevelPanelHelper>().TutorialWindow;
		tutorial.SetActive(true);
		h.Frames(10);
		Assert.DoesNotContain(GUI.Labels, l => l.StartsWith("Dist") || l.StartsWith("Max") || l.StartsWith("Active"));
		tutorial.SetActive(false);
		h.Frames(10);
		Assert.Contains("Dist: 0 km", GUI.Labels);
	}

	[Fact]
	public void KeyboardAxesDriveAndTiltSteersWhenChosen()
	{
		Start(2);
		Do("axis Horizontal 0.5", "axis Vertical 1");
		// The centring, run while no steer button is held, takes 0.1 off the axis each frame.
		Assert.Equal(10f, Car.FrontLeftWheel.steerAngle, 3);
		// Vertical 1 gives the same 50 torque as the gas button.
		Assert.Equal(50f, Car.BackLeftWheel.motorTorque);
		Do("axis Horizontal 0", "axis Vertical 0");
		M.bEnableAccelerator = true;
		Do("tilt 0.4 0 0");
		// Once bEnableAccelerator is set, an x tilt of 0.4 steers as far as the axis did.
		Assert.Equal(10f, Car.FrontLeftWheel.steerAngle, 3);
	}

	[Fact]
	public void GearsShiftWithinTheirBoundsAndTheThrottleCutsAboveMaxRpm()
	{
		Start(2);
		Do("rpm " + T + " 500");
		// 500 rpm keeps first gear. 5000 rpm with the gas held stays in gear 1 but cuts the torque
		// to 0. 60 rpm drops to gear 0, and 0 rpm finds no lower gear.
		Assert.Equal(1, Car.CurrentGear);
		Do("press GasButton", "rpm " + T + " 5000");
		Assert.Equal(1, Car.CurrentGear);
		Assert.Equal(0f, Car.BackLeftWheel.motorTorque);
		Do("rpm " + T + " 60");
		Assert.Equal(0, Car.CurrentGear);
		Do("rpm " + T + " 0");
		Assert.Equal(0, Car.CurrentGear);
	}

	[Fact]
	public void FuelIsChargedOnceASecondAtTheIdleOrTheGasRate()
	{
		Play(1);
		M.Traktors[0].iCurrentFuel = 100;
		h.Frames(120);
		// 120 frames are two seconds at 60 frames a second; the idle rate takes 10 a minute, so
		// the loss is 2 × 10 / 60.
		Assert.Equal(100 - 2 * 10 / 60f, Fuel, 3);
		// Uses h.Do rather than Do, so no two extra idle frames are charged before the gas count
		// starts.
		h.Do("press GasButton");
		h.Frames(120);
		Assert.Equal(100 - 2 * 10 / 60f - 2 * 20 / 60f, Fuel, 3);
	}

	[Fact]
	public void CargoFurtherThanFiveIsLostAndAllLostRestartsTheLevel()
	{
		Play(1);
		HookUt01();
		// Dropping the trailer with the piece moved off it counts one lost cargo; pushing the
		// piece further brings up CargoLostWindow.
		Do("move piece 0 1 26", "click ConnectButton");
		Assert.Equal(1, Level.LostCargoInLevel);
		Do("move piece 0 1 40");
		Assert.Equal("windows: CargoLostWindow", Windows());
		Do("click ButtonRestartLevel");
		Assert.Equal(0, Level.LostCargoInLevel);
		Assert.Equal(new Vector3(0, 0.8f, 20), Go("Ut01(Clone)").transform.position);
		// Restart puts both back: the trailer at y 0.8 and the piece 0.5 above it, at 1.3.
		Assert.Equal(new Vector3(0, 1.3f, 20), Go("piece").transform.position);
	}

	[Fact]
	public void ASlowRunEarnsOneStarItsCoinsAndUnlocksNothing()
	{
		Play(0);
		HookUt01();
		// 200 seconds earns one star and 300 coins, and that single star does not unlock level 1.
		M.restSeconds = 200;
		Deliver();
		Assert.True(Go("FinishWindow").GetComponent<FinishWindowHelper>().OneStar.activeSelf);
		Do("click ButtonFinishOk");
		Assert.Equal(5300, M.CoinNum);
		Assert.Equal(1, M.LevelHaulage[0].GetStarNum());
		Assert.False(M.LevelHaulage[1].isUnlocked());
	}
}
