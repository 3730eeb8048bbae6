/*
 * Boots the game host on fresh temporary data folders and checks what a start produces: the loaded
 * game data and main menu, the fuel defaults, a save that survives a reboot, a save in an older
 * layout, and the day's log file. Each test boots its own host. The save tests pass one folder to
 * two boots, so the second boot reads the file the first one wrote. Being in the "engine"
 * collection, these tests do not run in parallel with the other tests in that collection.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// J1 boot, J2 save and load, J3 log.
[Collection("engine")]
public class StartTests
{
	[Fact]
	public void BootReadsTheDataAndShowsTheMainMenu()
	{
		GameHost host = TestHost.Boot();
		GameMain gm = host.Main;
		// GameState 2 is the state a boot ends in; the next two asserts tie it to the MainMenu
		// panel in the host's "state" report.
		Assert.Equal(2, gm.GameState);
		Assert.Contains("GameState 2", host.Do("state"));
		Assert.Contains("panels: MainMenu", host.Do("state"));
		Assert.Equal(new[] { "Traktor01_join", "Traktor02_join", "Traktor03_join", "Traktor04_join", "Traktor05_join", "Traki7ufo" },
			gm.Traktors.Take(6).Select(t => t.sType));
		Assert.Equal(30, gm.LevelHaulage.Count);
		Assert.Equal(30, gm.LevelSkillFull.Count);
		Assert.All(gm.LevelHaulage, l => Assert.NotEmpty(l.Scenarios));
		Assert.Equal("Loc_Barn", gm.LevelHaulage[0].Scenarios[0].sStartLoc);
		Assert.Equal(20, gm.LevelHaulage[0].reward_coins);
		// DateTime.Parse of a time-only string gives today's date at 00:01:00, so a one-minute
		// finish time earns 3 stars on the first haulage level.
		Assert.Equal(3, gm.LevelHaulage[0].GetRewardStarsNumInTime(DateTime.Parse("00:01:00")));
		Assert.Equal("Haulage", gm.GameModeNames[1]);
		Assert.Equal("farm2_coins_c", gm.mIABData["farm_coins_c"]._key);
		Assert.Equal("farm_coins_a", gm.productIdentifiers[0]);
		Assert.Equal("TAPJOY_ACTION_ID_LEVEL_2", gm.mTapJoyData["level2"]);
		// The boot must throw nothing at all; unlike WorldTests, no faults from the scene's UFO
		// are filtered out here.
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void DataRulesStarsFollowTheirRewardModeAndFuelStarts()
	{
		GameHost host = TestHost.Boot();
		GameMain gm = host.Main;
		// Only the first tractor starts at a fixed 120 fuel; the second starts full at its own
		// iMaxFuel.
		Assert.Equal(120, gm.Traktors[0].iCurrentFuel);
		Assert.Equal(gm.Traktors[1].iMaxFuel, gm.Traktors[1].iCurrentFuel);
		Assert.All(gm.TraktorsPractice.Take(6), t => { Assert.Equal(120, t.iCurrentFuel); Assert.Equal(60, t.ifogy_alap_per_perc); Assert.Equal(60, t.ifogy_gaz_per_perc); });

		LoadXmlData data = GameObject.Find("Player").GetComponent<LoadXmlData>();
		// The two levels carry the same tags and differ only in where reward_mode sits, so the
		// asserts below show that the tag order decides the reward type.
		data.GameAsset = new TextAsset("<GameData><HAULAGE>"
			+ "<Level><Rew_1_star_car>1</Rew_1_star_car><Rew_2_star_car>2</Rew_2_star_car><Rew_3_star_car>3</Rew_3_star_car><reward_mode>Car</reward_mode></Level>"
			+ "<Level><reward_mode>Car</reward_mode><Rew_1_star_car>1</Rew_1_star_car><Rew_2_star_car>2</Rew_2_star_car><Rew_3_star_car>3</Rew_3_star_car></Level>"
			+ "</HAULAGE></GameData>");
		data.LoadGameData();
		Assert.Equal(0, gm.LevelHaulage[0].actRevardType);
		Assert.Equal(1, gm.LevelHaulage[1].actRevardType);
		// With car thresholds 1, 2 and 3, a value of 2 reaches the second threshold and gives 2
		// stars.
		Assert.Equal(2, gm.LevelHaulage[1].GetRewardStarsNumInCar(2));
	}

	[Fact]
	public void SaveThenLoadKeepsTheProgress()
	{
		// The same folder is handed to both boots, so the second boot loads the FarmDriver save
		// written by gm.Save.
		string folder = TestHost.NewDataFolder();
		GameMain gm = TestHost.Boot(folder).Main;
		gm.CoinNum = 12345;
		gm.buyedTractor[2] = 1;
		gm.LevelHaulage[0].iStarNum = 3;
		gm.LevelHaulage[20].bUnlocked = true;
		// A fractional fuel value checks that the float comes back unrounded.
		gm.Traktors[1].iCurrentFuel = 42.5f;
		gm.MusicValue = 33;
		gm.SoundFxValue = 44;
		gm.Save();

		gm = TestHost.Boot(folder).Main;
		Assert.Equal(12345, gm.CoinNum);
		Assert.Equal(1, gm.buyedTractor[2]);
		Assert.Equal(3, gm.LevelHaulage[0].iStarNum);
		Assert.True(gm.LevelHaulage[20].bUnlocked);
		Assert.Equal(42.5f, gm.Traktors[1].iCurrentFuel);
		Assert.Equal(33, gm.MusicValue);
		Assert.Equal(44, gm.SoundFxValue);
	}

	[Fact]
	public void AnOlderSaveLoadsWithTheNewLevelsReset()
	{
		string folder = TestHost.NewDataFolder();
		// The tractor count from a clean boot sets how many fuel values the hand-written file
		// holds, so the record lengths match what the loader reads.
		int tractors = TestHost.Boot(folder).Main.Traktors.Count;
		using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(folder, "FarmDriver.dat"))))
		{
			// The file is written field by field: coins first, then ten tractor flags (only index
			// 1 owned), then 30 level records of two bools, a star count of 2 and a true flag.
			w.Write(777);
			for (int t = 0; t < 10; t++) w.Write(t == 1 ? 1 : 0);
			for (int i = 0; i < 30; i++) { w.Write(false); w.Write(false); w.Write(2); w.Write(true); }
			for (int i = 0; i < tractors; i++) w.Write(50.0);
			w.Write(10.0); w.Write(90.0); w.Write(false);
			w.Write("version 1.4");
			w.Write(true); w.Write(false); w.Write(false); w.Write(true); w.Write(0.5); w.Write(true); w.Write(true);
		}
		GameMain gm = TestHost.Boot(folder).Main;
		Assert.Equal(777, gm.CoinNum);
		Assert.Equal(1, gm.buyedTractor[1]);
		Assert.True(gm.bUnlimitedFuel);
		Assert.True(gm.bEnableAccelerator);
		// The asserts expect levels 0 to 14 to take the saved 2 stars and unlock, and levels 15
		// onward to keep their defaults.
		Assert.Equal(2, gm.LevelHaulage[14].iStarNum);
		Assert.True(gm.LevelHaulage[14].bUnlocked);
		Assert.Equal(0, gm.LevelHaulage[15].iStarNum);
		Assert.False(gm.LevelHaulage[29].bUnlocked);
	}

	[Fact]
	public void LogEntriesLandInTheDaysLogFile()
	{
		string folder = TestHost.NewDataFolder();
		TestHost.Boot(folder);
		AssemblyCSharp.TSLogger.INFO("test", "entry for today");
		// The log name carries today's date, e.g. FarmDriver_20240131.log for January 31, 2024.
		string log = Path.Combine(folder, string.Format("FarmDriver_{0:yyyyMMdd}.log", DateTime.Now));
		// ReadWrite sharing lets the read succeed while the logger may still hold the file open
		// for writing.
		using (FileStream f = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			Assert.Contains("|INFO|test|entry for today", new StreamReader(f).ReadToEnd());
	}
}
