/*
 * Plays levels through the host to check power-ups, milestone windows, saved driving stats,
 * practice coins, ads and offer points, along with the rules under them: the bonus roll bands, the
 * distance rounding and the active time format. Start boots on the test's own data folder and
 * sends the menu messages that lead into a level. Touch seeds Unity's random sequence so the next
 * power-up rolls a chosen value, then spawns one and drives the tractor into it. Results are read
 * from GUI labels, the host's window list, printed or file logs, PlayerPrefs and GameMain fields,
 * and a restart boots again on the same folder so saved values carry over.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// Power-ups, milestones and stats, practice coins, ads and offers in a level (J20-J23); then the rules they rest on.
[Collection("engine")]
public class PlayTests
{
	/// <summary>
	/// Name of the spawned first tractor, used by host commands and lookups.
	/// </summary>
	const string T = "Traktor01_join(Clone)";
	/// <summary>
	/// A fresh folder per test keeps one test's saved stats, prefs and logs away from another's.
	/// </summary>
	readonly string folder = TestHost.NewDataFolder();
	GameHost h;
	GameMain M { get { return h.Main; } }
	CarControll Car { get { return Go(T).GetComponent<CarControll>(); } }

	static GameObject Go(string name) { return GameObject.Find(name); }

	// Boots (in this test's data folder) and starts a level as the menu does: practice (2) or haulage (1) level 1.
	void Start(int mode = 2)
	{
		h = TestHost.Boot(folder);
		M.GameMode = mode;
		// The menu messages go in the menu's order; the level selector step is sent only in
		// haulage, because practice goes straight to the garage.
		foreach (string s in new[] { "Button_OnPlay", "ModeSelectorNextButton", "LevelSelectorNextButton", "Button_GarageNext" })
			if (mode == 1 || s != "LevelSelectorNextButton") Go("Player").SendMessage(s);
		h.Frames(3);
		// In haulage, ButtonOk and then ButtonCancel are clicked once the level is up.
		if (mode == 1) Do("click ButtonOk", "click ButtonCancel");
	}

	// Host commands, two frames after each.
	void Do(params string[] lines) { foreach (string l in lines) { h.Do(l); h.Frames(2); } }

	/// <summary>
	/// Returns the trimmed windows line of the host state; First throws if no such line exists.
	/// </summary>
	string Windows() { return h.State().Split('\n').First(l => l.StartsWith("windows:")).Trim(); }

	/// <summary>
	/// First GUI label starting with the prefix, or null.
	/// </summary>
	static string Gui(string start) { return GUI.Labels.FirstOrDefault(l => l.StartsWith(start)); }

	/// <summary>
	/// Drops the eight characters of the "Active: " prefix and parses the rest as hh:mm:ss, so
	/// 01:02:05 becomes 3725 seconds.
	/// </summary>
	static double Active() { return TimeSpan.Parse(Gui("Active: ").Substring(8)).TotalSeconds; }

	// A bonus whose roll (0 to 114 with the default weights) comes up v: the random sequence is seeded for it.
	static void Seed(int v)
	{
		// Tries seeds 1, 2, 3 and so on until the first Range(0, 115) draw gives v, then reseeds
		// with that seed so the game's next such draw gives v again. The integer Range excludes
		// 115, so v must lie between 0 and 114 or the loop never ends.
		int s = 0;
		do Random.InitState(++s); while (Random.Range(0, 115) != v);
		Random.InitState(s);
	}

	void Touch(int roll)
	{
		Seed(roll);
		// The power-up is spawned right after seeding and given one frame, so its roll can take
		// the seeded value.
		Object.Instantiate(Resources.Load("prefabs/powerup"), new Vector3(5, 1, 5), Quaternion.identity);
		h.Frames(1);
		Do("enter powerup(Clone) TrBody");
	}

	// What the game prints (Debug.Log) while a runs.
	static string Printed(Action a)
	{
		TextWriter o = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		Debug.printLog = true;
		// Console output and Debug.printLog are restored even when the action throws, so a failed
		// assertion does not leave later tests printing.
		try { a(); } finally { Console.SetOut(o); Debug.printLog = false; }
		return w.ToString();
	}

	// The lines of today's log file that hold s.
	int Logged(string s)
	{
		// The log is opened with FileShare.ReadWrite so it can be read while the game still holds
		// it open for writing.
		string log = Path.Combine(folder, string.Format("FarmDriver_{0:yyyyMMdd}.log", DateTime.Now));
		using (FileStream f = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			return new StreamReader(f).ReadToEnd().Split('\n').Count(l => l.Contains(s));
	}

	static int TapjoyPoints()
	{
		// Stays -1 if the succeeded event does not fire during the GetTapPoints call.
		int p = -1;
		Action<int> a = x => p = x;
		TapjoyPlugin.getTapPointsSucceeded += a;
		TapjoyPlugin.GetTapPoints();
		TapjoyPlugin.getTapPointsSucceeded -= a;
		return p;
	}

	[Fact]
	public void J20_EachBonusKindAppliesOnTouchAndItsPanelFades()
	{
		// Rolls: 31 engine rpm x1.7 for 30 s, 33 distance x2, 65 farming time +5 min, 96 refuel.
		Start();
		// Roll 31 lies in the morespeed50 band: the tractor's 1,750 rpm limit becomes 1750 / 10 *
		// 17 = 2975, and the power-up is used up on touch.
		Touch(31);
		Assert.Null(Go("powerup(Clone)"));
		Assert.Equal(1750f / 10 * 17, Car.MaxEngineRPM);
		h.Frames(58);
		// 60 frames after the touch the bonus panel has faded to alpha 0.7.
		Assert.Equal(0.7f, Go("poweruppanel").GetComponent<UIPanel>().alpha, 2);
		// 30 * 60 frames later the boost and its effect object are gone and the limit is back at
		// 1,750.
		h.Frames(30 * 60);
		Assert.Null(Go("powerup_speed50(Clone)"));
		Assert.Equal(1750f, Car.MaxEngineRPM);
		// A second boost while the first runs: both end at the tractor's own rpm.
		Touch(31);
		Touch(31);
		// One boost period after the second touch both boosts have ended, with no multiplier left
		// over.
		h.Frames(30 * 60);
		Assert.Equal(1750f, Car.MaxEngineRPM);
		// 100 units counted twice on the next sample: 0.2 km.
		Touch(33);
		// Roll 33 doubles distance: the 100 units count as 200, and 200 / 1333 ≈ 0.150 rounds to
		// 0.2 km.
		Do("move " + T + " 0 0 100");
		h.Frames(60);
		Assert.Equal("Dist: 0.2 km", Gui("Dist"));
		double t = Active();
		Touch(65);
		// Roll 65 adds five minutes, 300 seconds, to the shown active time.
		Assert.Equal(t + 300, Active());
		M.Traktors[0].iCurrentFuel = 30;
		// Roll 96 fills the tank from 30 to the first tractor's 120.
		Touch(96);
		Assert.Equal(120f, M.Traktors[0].iCurrentFuel);
		// Back on the main menu after the boosts ended.
		Do("click PauseButton", "click ButtonMainMenu");
		h.Frames(10);
		Assert.Empty(TestHost.Faults());
	}

	[Fact]
	public void PracticeDropsABombOnTheTerrainThatTurnsIntoABonusWhereItLands()
	{
		Start();
		// No bomb has appeared after 119 seconds' worth of frames; one is there by 121.
		h.Frames(119 * 60);
		Assert.Null(Go("powerupbomba(Clone)"));
		h.Frames(2 * 60);
		Vector3 p = Go("powerupbomba(Clone)").transform.position;
		// It drops from 40 units up, within 215 of the centre on both x and z.
		Assert.True(Mathf.Abs(p.x) <= 215 && Mathf.Abs(p.z) <= 215);
		Assert.Equal(40, p.y, 3);
		// Hitting the tractor body leaves the bomb in place; only hitting the terrain turns it
		// into a power-up at exactly that spot.
		Do("hit powerupbomba(Clone) TrBody");
		Assert.NotNull(Go("powerupbomba(Clone)"));
		Do("hit powerupbomba(Clone) tractor_terrain1");
		Assert.Null(Go("powerupbomba(Clone)"));
		Assert.Equal(p, Go("powerup(Clone)").transform.position);
	}

	[Fact]
	public void InHaulageBonusesAndTheSpeedMilestoneWorkWhileCoinsAndDropsStayInPractice()
	{
		Start(1);
		// Haulage has no practice coins and its random drop never starts, yet a touched power-up
		// still works: roll 114, the top of the refuel band, fills the tank.
		Assert.Null(Go("Coin1"));
		Assert.False(Go("randompowerups").GetComponent<droprandompowerups>().isStart);
		M.Traktors[0].iCurrentFuel = 30;
		Touch(114);
		Assert.Equal(120f, M.Traktors[0].iCurrentFuel);
		h.Frames(60);
		// 320 rpm is enough to open the 60 km/h milestone in haulage too.
		Do("rpm " + T + " 320");
		Assert.Equal("windows: Milestone_60Kmh(Clone)", Windows());
	}

	[Fact]
	public void J21_EachMilestoneOpensItsWindowOnceWithItsLeaderboardCallAndOkClosesIt()
	{
		Start();
		// Each row names the window expected and the host commands that should open it.
		string[][] steps =
		{
			new[] { "Milestone_60Kmh", "rpm " + T + " 320" },
			new[] { "Milestone_100Kmh", "gui 100Kmh" },
			new[] { "Milestone_1_6", "move " + T + " 0 0 2128" },
			new[] { "Milestone_10", "gui 10km", "move " + T + " 0 0 2228" },
			new[] { "Milestone_10p", "gui 10p", "rpm " + T + " 10" },
			new[] { "Milestone_1h", "gui 1h" },
		};
		string log = Printed(() =>
		{
			foreach (string[] s in steps)
			{
				// Six seconds of frames give the window time to open; OK must then leave no window
				// open.
				Do(s.Skip(1).ToArray());
				h.Frames(6 * 60);
				Assert.Equal("windows: " + s[0] + "(Clone)", Windows());
				Do("click ButtonOK");
				Assert.Equal("windows:", Windows());
			}
			// Driving past every threshold again opens nothing, because each milestone shows only
			// once.
			Do("rpm " + T + " 640", "move " + T + " 0 0 4000");
			h.Frames(6 * 60);
			Assert.Equal("windows:", Windows());
			// Quitting inside the capture keeps any lines printed at quit in the checked text.
			h.Quit();
		});
		// Each milestone's call line must be printed exactly once.
		foreach (string call in new[] { "milestone hívás 60Kmh", "first milestone hívás 1_6", "10Km milestone hívás", "milestone hívás 10p", "milestone hívás 1h" })
			Assert.Single(log.Split('\n'), l => l.Contains(call));
		// Each of the three leaderboards must be reported by name.
		foreach (string board in new[] { "MaxSpeed", "Distance", "ActivityTime" }) Assert.Contains(board + " leaderboard", log);
	}

	[Fact]
	public void DistanceTopSpeedAndActiveTimeAreKeptAcrossARestart()
	{
		Start();
		// 50 rpm gives a top speed of 9 km/h, and the 200-unit move shows 0.2 km.
		Do("rpm " + T + " 50", "move " + T + " 0 0 200");
		h.Frames(3 * 60);
		string[] stats = { Gui("Dist"), Gui("Max"), Gui("Active") };
		Assert.Equal(new[] { "Dist: 0.2 km", "Max: 9km/h" }, stats.Take(2));
		h.Quit();
		Start();
		// A few frames after the restart, top speed and active time match the values from before
		// it.
		h.Frames(5);
		Assert.Equal(stats.Skip(1), new[] { Gui("Max"), Gui("Active") });
		// The distance shows from the first sample on.
		h.Frames(60);
		Assert.Equal(stats[0], Gui("Dist"));
	}

	[Fact]
	public void J22_ACoinAwardsOnceUntilItRespawnsAndTheTenthCaptureAsksForAnInterstitial()
	{
		Start();
		// The second enter on the same coin awards nothing: 5,000 plus one coin's 100 is 5,100,
		// and the coin is hidden with a pickup effect placed where it was.
		Do("enter Coin1 TrBody", "enter Coin1 TrBody");
		Assert.Equal(5100, M.CoinNum);
		Assert.False(Go("Coin1").renderer.enabled);
		Assert.Equal(Go("Coin1").transform.position, Go("Bonus01-coin(Clone)").transform.position);
		// After 61 seconds' worth of frames the coin shows again and can be taken.
		h.Frames(61 * 60);
		Assert.True(Go("Coin1").renderer.enabled);
		Do("enter Coin1 TrBody");
		// That makes nine captures, Coin1 twice and Coin2 to Coin8, and the interstitial name is
		// still practice_click.
		for (int i = 2; i <= 8; i++) Do("enter Coin" + i + " TrBody");
		Assert.Equal("practice_click", M.intersitialName);
		// The tenth capture switches the interstitial to practice_coin and resets the count to 0;
		// 5,000 plus ten times 100 is 6,000.
		Do("enter Coin9 TrBody");
		Assert.Equal("practice_coin", M.intersitialName);
		Assert.Equal(6000, M.CoinNum);
		Assert.Equal(0, M.capturedCoin);
	}

	[Fact]
	public void J23_APaidPlayerGetsNoBannerNorInterstitialAndResumeKeepsTapjoyPointsInStep()
	{
		h = TestHost.Boot(folder);
		// Banner failures are logged during a boot, and this count is the baseline for later.
		int banners = Logged("failedToReceiveAdEvent");
		Assert.True(banners > 0);
		// Pack a raises 5,000 to 25,000 and marks the player paid, which is saved for the restart.
		GoogleIABManager.StandInCompletePurchase(new GooglePurchase { productId = "farm_coins_a", purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		Assert.Equal(25000, M.CoinNum);
		h.Quit();
		Start();
		Assert.True(M.bCoinBuyed);
		// A paid player gets no interstitial at start or on resume, and no new banner attempts are
		// logged.
		Assert.Null(M.intersitialName);
		Do("pause", "resume");
		Assert.Null(M.intersitialName);
		Assert.Equal(banners, Logged("failedToReceiveAdEvent"));
		// After the resume, the offer plugin's points match the coin count.
		Assert.Equal(25000, TapjoyPoints());
		// Points an offer earned while the game slept come in as coins.
		TapjoyPlugin.AwardTapPoints(250);
		Do("pause", "resume");
		// The 250 points awarded in between are added on the next resume: 25,000 plus 250.
		Assert.Equal(25250, M.CoinNum);
	}

	[Fact]
	public void TheAdsTesterTakesTheBannerDownAndTogglesItsSetting()
	{
		Start();
		// Pressing the ENABLED label disables all ads, removes the banner once and relabels the
		// button DISABLED; pressing it again enables ads and relabels it.
		Do("gui ENABLED", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("alladsdisabled"));
		Assert.Equal(1, Logged("RemoveBannerAd called"));
		Assert.Contains("DISABLED", GUI.Labels);
		Do("gui DISABLED", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("alladsdisabled"));
		Assert.Contains("ENABLED", GUI.Labels);
	}

	[Fact]
	public void TheRollPicksItsBandTheBoundaryGoingToTheLowerBand()
	{
		// Each flag field on powerup is paired with the highest roll of its band. Band k runs from
		// last[k - 1] + 1 to last[k], so morespeed10 takes 0 to 20 and instantrefuel takes 96 to
		// 114, 115 values in all.
		string[] kinds = { "morespeed10", "morespeed25", "morespeed50", "distance2x", "distance3x", "distance5x", "farmingtime5", "farmingtime10", "farmingtime25", "instantrefuel" };
		int[] last = { 20, 30, 32, 52, 62, 64, 84, 94, 95, 114 };
		for (int k = 0; k < kinds.Length; k++)
			foreach (int v in new[] { k == 0 ? 0 : last[k - 1] + 1, last[k] })
			{
				// Each case starts on a clean engine, so objects from the previous case do not
				// run.
				Engine.Reset();
				Seed(v);
				powerup p = new GameObject("powerup").AddComponent<powerup>();
				p.kerdojel = p.kerdojelhatter = new GameObject("kerdojel").transform;
				// One 0.02 s frame makes the new power-up draw its roll into veletlen.
				Engine.RunFrame(0.02f);
				Assert.Equal(v, p.veletlen);
				// Every flag is read by reflection, and only the band's own flag may be true.
				Assert.Equal(new[] { kinds[k] }, kinds.Where(f => (bool)typeof(powerup).GetField(f).GetValue(p)));
			}
	}

	[Fact]
	public void ATenthOfAKilometreIs133UnitsRounded()
	{
		Start();
		// With 1,333 units to the km rounded to one decimal, 66 gives 0.0495 and shows 0, 67 gives
		// 0.0503 and shows 0.1, 199 gives 0.149 and shows 0.1, and 200 gives 0.150 and shows 0.2.
		foreach (string[] s in new[] { new[] { "66", "0" }, new[] { "67", "0.1" }, new[] { "199", "0.1" }, new[] { "200", "0.2" } })
		{
			Do("move " + T + " 0 0 " + s[0]);
			h.Frames(60);
			Assert.Equal("Dist: " + s[1] + " km", Gui("Dist"));
		}
	}

	[Fact]
	public void ActiveTimeShowsHoursMinutesAndSecondsInTwoDigits()
	{
		// 3,725 s is 1 h 2 min 5 s, shown as 01:02:05; 36,659 s is 10 h 10 min 59 s, shown as
		// 10:10:59.
		foreach (string[] s in new[] { new[] { "3725", "01:02:05" }, new[] { "36659", "10:10:59" } })
		{
			// The folder is booted before the prefs are written, and Start then boots on it again
			// to load them.
			TestHost.Boot(folder);
			// Its milestones were reached before.
			PlayerPrefs.SetFloat("playerActiveTime", float.Parse(s[0]));
			PlayerPrefs.SetInt("_10p", 1);
			PlayerPrefs.SetInt("_1h", 1);
			PlayerPrefs.Save();
			Start();
			// The HUD shows once the tractor's distance display has found its label (after a second).
			h.Frames(70);
			// The time is written again after the 70 frames, and Loading is sent to Moduls so the
			// label shows exactly the given seconds.
			PlayerPrefs.SetFloat("playerActiveTime", float.Parse(s[0]));
			Go("Moduls").SendMessage("Loading");
			h.Frames(1);
			Assert.Equal("Active: " + s[1], Gui("Active"));
		}
	}
}
