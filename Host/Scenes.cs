// The stand-in scenes and prefabs: the fewest objects, by the names the game's code looks up; no art.
using System;
using System.IO;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.BuildPrefab(MainMenuPrefabs);
		RegisterLevel();
	}

	// The menu screens' contents (MenuScenes.cs) and the level's scenes and prefabs (LevelScenes.cs).
	static partial void MenuScreens(GameObject player, MainMenuHelper mh);
	static partial void RegisterLevel();

	// An object under parent (or at the root) with the given components.
	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	// A tappable button: OnClick sends function to target (the button itself when target is null).
	public static GameObject Button(string name, Transform parent, GameObject target, string function)
	{
		GameObject go = Obj(name, parent, typeof(BoxCollider));
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		return go;
	}

	public static UILabel Label(string name, Transform parent)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	static string GameDataText()
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameData.xml"));
	}

	static void MainMenu()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<GameMain>();
		player.AddComponent<LoadXmlData>().GameAsset = new TextAsset(GameDataText());
		player.AddComponent<GuiMain>();
		player.AddComponent<GameCenter>();

		GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		MainMenuHelper mh = cam.AddComponent<MainMenuHelper>();
		mh.MainMenu = Obj("MainMenu", null);
		mh.Credits = Obj("Credits", null);
		mh.Coinshop = Obj("Coinshop", null);
		mh.GarageMenu = Obj("GarageMenu", null);
		mh.Options = Obj("Options", null);
		mh.ModeSelector = Obj("ModeSelector", null);
		mh.LevelSelector = Obj("LevelSelector", null);
		mh.Loading = Obj("Loading", null);
		mh.GarageCam = Obj("GarageCam", null, typeof(Camera));
		mh.MiniCam = Obj("MiniCam", null, typeof(Camera));
		mh.LevelTrakiCam = Obj("LevelTrakiCam", null, typeof(Camera));
		mh.Garage = Obj("Garage", null);
		mh.Loading.SetActive(false);
		Obj("MainMusic", null, typeof(AudioSource));
		MenuScreens(player, mh);
		MenuWorldObjects();
	}

	static void MainMenuPrefabs()
	{
		foreach (string n in new[] { "Milestone_1_6", "Milestone_10", "Milestone_60Kmh", "Milestone_100Kmh", "Milestone_10p", "Milestone_1h" })
		{
			GameObject win = Obj(n, null);
			Button("ButtonOK", win.transform, null, "");
			Resources.Register("Prefabs/" + n, win);
		}
	}
}
