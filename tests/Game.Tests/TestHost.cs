using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Boots the host with its own empty data folder (the save, PlayerPrefs and the log land there).
public static class TestHost
{
	public static GameHost Boot() { return Boot(NewDataFolder()); }

	public static GameHost Boot(string dataFolder)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataFolder);
		Debug.printLog = false;
		// A boot stands for a new start of the program: the logger opens its file anew, in this folder.
		typeof(AssemblyCSharp.TSLogger).GetField("mLogFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// and the HUD scripts' shared flags start as at a program start.
		activeTime._10p = activeTime._1h = false;
		activeTime.isAktiveTime = moveDisplay.isGui = true;
		testGui.toolbarInt = 0;
		return GameHost.Boot();
	}

	// What the scripts threw, less the scene's UFO watching for the tractor in the frames before the level spawns it
	// (it finds none and throws; the engine logs that and goes on, as Unity does).
	public static IEnumerable<Exception> Faults()
	{
		return Engine.exceptions.Where(e => !(e is NullReferenceException && e.TargetSite.DeclaringType == typeof(ufo)));
	}

	public static string NewDataFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "farmgame-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}
}
