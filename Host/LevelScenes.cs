// The level's stand-in scenes and prefabs: the farm "scene01", its in-game GUI, the tractors, trailers, checker,
// cargo and the textures the level code loads.
using UnityEngine;

public static partial class Scenes
{
	// The tractors the garage can choose (PlayerCar's first six), the trailers (GameMain.InitLevel), the cargo and
	// the spots GameData.xml names.
	static readonly string[] Tractors = { "Traktor01_join", "Traktor02_join", "Traktor03_join", "Traktor04_join", "Traktor05_join", "Traki7ufo" };
	/// <summary>
	/// Join depends on each name having the shape "UtNN" or "UtNN_suffix", with the two digits at
	/// index 2 and the suffix starting at index 5.
	/// </summary>
	static readonly string[] Trailers = { "Ut01", "Ut02", "Ut03", "Ut04", "Ut05", "Ut06_milk", "Ut06_water", "Ut06_gas", "Ut06_soda", "Ut07", "Ut08", "Ut09", "Ut10", "Ut11" };
	static readonly string[] Cargo = { "RoundStrawBale", "rectstrawbale", "Lucerna", "tragya" };
	static readonly string[] Spots = { "Loc_Barn", "Loc_Field", "Loc_Silo", "Loc_Farm", "Loc_Market" };
	/// <summary>
	/// SpotPos is read with the index of Spots, so both arrays must stay the same length and in the
	/// same order.
	/// </summary>
	static readonly Vector3[] SpotPos = { new Vector3(0, 0, 20), new Vector3(60, 0, 60), new Vector3(-60, 0, 60), new Vector3(0, 0, -60), new Vector3(60, 0, -60) };

	// The power-ups and coins (filled by another part); the farm world is WorldScene.cs's FarmWorldObjects.
	static partial void PlayObjects();

	/// <summary>
	/// Both GUI scene names map to the same builder, so haulage and practice get identical HUDs.
	/// Prefabs are built once here, level prefabs before play prefabs.
	/// </summary>
	static partial void RegisterLevel()
	{
		Engine.RegisterScene("scene01", Scene01);
		Engine.RegisterScene("ingame_gui_haulage_with_banner", IngameGui);
		Engine.RegisterScene("ingame_gui_practice_with_banner", IngameGui);
		Engine.BuildPrefab(LevelPrefabs);
		Engine.BuildPrefab(PlayPrefabs);
	}

	// A trailer's join collider: Ut01 -> vontato_utanfuto_01, Ut06_milk -> vontato_utanfuto_06Milk.
	static string Join(string ut)
	{
		// Substring(2, 2) takes the two digits. For a name longer than four characters, the
		// character at index 5 is uppercased and the rest of the name appended. For example,
		// "Ut06_gas" gives "06" + "G" + "as", which is vontato_utanfuto_06Gas, and "Ut10" gives
		// vontato_utanfuto_10.
		return "vontato_utanfuto_" + ut.Substring(2, 2) + (ut.Length > 4 ? char.ToUpper(ut[5]) + ut.Substring(6) : "");
	}

	static GameObject Trailer(string name, string join, Transform parent)
	{
		// The join collider sits 2.5 units ahead of the trailer at height 0.5, facing the
		// tractor's TrJoin, which sits 2.5 units behind the tractor.
		GameObject ut = Obj(name, parent, typeof(Rigidbody), typeof(UtProperties), typeof(UtColliderHelper));
		Obj(join, ut.transform, typeof(BoxCollider)).transform.localPosition = new Vector3(0, 0.5f, 2.5f);
		return ut;
	}

	// The target zone: the Plane inside four walls, all triggers.
	static GameObject Checker()
	{
		GameObject c = Obj("checker", null);
		// The Plane and all four walls are triggers, so they are meant to be reached through
		// trigger messages rather than collisions.
		foreach (string n in new[] { "Plane", "Wall01", "Wall02", "Wall03", "Wall04" }) Obj(n, c.transform).AddComponent<BoxCollider>().isTrigger = true;
		return c;
	}

	// A window with its buttons (name, function pairs); ReInitTarget points them at Player, as in the game's GUI.
	static GameObject Window(string name, Transform parent, params string[] buttons)
	{
		GameObject w = Obj(name, parent);
		// The button list is read two items at a time as name and function, so it must have an
		// even length, or the last name throws. Each button's target starts as null.
		for (int i = 0; i < buttons.Length; i += 2) Button(buttons[i], w.transform, null, buttons[i + 1]).AddComponent<ReInitTarget>();
		return w;
	}

	/// <summary>
	/// This finds a direct child only and throws when no child has that name. The other Child
	/// overload builds a new child instead.
	/// </summary>
	static GameObject Child(GameObject go, string name) { return go.transform.Find(name).gameObject; }

	/// <summary>
	/// Each sound is a root object named after the sound, and its AudioSource is returned.
	/// </summary>
	static AudioSource Sound(string name) { return Obj(name, null, typeof(AudioSource)).audio; }

	static void Scene01()
	{
		// The PlayerCar object is created before everything else in the level.
		Obj("PlayerCar", null, typeof(PlayerCar));
		Checker();
		Transform uts = Obj("Player_UTS", null).transform;
		for (int i = 0; i < Trailers.Length; i++)
			Trailer(Trailers[i], Join(Trailers[i]), uts).transform.position = new Vector3(-40 + 6 * i, 0.8f, 40);
		for (int i = 0; i < Spots.Length; i++) Obj(Spots[i], null, typeof(Renderer)).transform.position = SpotPos[i];
		GameObject terrain = Obj("tractor_terrain1", null, typeof(Renderer));
		terrain.tag = "terrain";
		BoxCollider ground = terrain.AddComponent<BoxCollider>();
		ground.size = new Vector3(1000, 1, 1000);
		// A height of 1 centred at -0.5 puts the ground's top face at y 0 across a 1000 by 1000
		// square.
		ground.center = new Vector3(0, -0.5f, 0);

		GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(CameraAttacher));
		cam.tag = "MainCamera";
		Transform t = cam.transform;
		// The LevelPanelHelper lives on the Main Camera; GameHost.State finds it by type, not by
		// name.
		LevelPanelHelper lp = cam.AddComponent<LevelPanelHelper>();
		lp.PauseWindow = Window("PauseWindow", t, "ButtonCancel", "PauseButoonCancel", "ButtonMainMenu", "PauseButoonMainMenu");
		lp.RestartWindow = Window("RestartWindow", t, "ButtonBack", "RestartButtonBack", "ButtonRestart", "RestartLevelButton");
		lp.AssigmentWindow = Window("AssignmentWindow", t, "ButtonOk", "AssignmentButtonOk");
		Label("AssignmentMessage", lp.AssigmentWindow.transform);
		// The chained assignment stores the same window in both lp.TutorialWindow and tw.
		GameObject tw = lp.TutorialWindow = Window("TutorialWindow", t, "ButtonFirst", "TutorialFirstOk", "ButtonOk", "TutorialOk", "ButtonCancel", "TutorialButtonCancel");
		TutorialHelper th = tw.AddComponent<TutorialHelper>();
		th.ButtonFirst = Child(tw, "ButtonFirst");
		th.ButtonOk = Child(tw, "ButtonOk");
		th.ButtonCancel = Child(tw, "ButtonCancel");
		th.Title = Label("Title", tw.transform);
		th.Message = Label("Message", tw.transform);
		lp.FuelNeedWindow = Window("FuelNeedWindow", t, "ButtonGetFuel", "showGetFuel");
		lp.FuelBuyWindow = Window("FuelBuyWindow", t, "ButtonRefill", "RefillButton");
		lp.FuelBuyWindow.AddComponent<FuelBuyWindowHelper>().percentLabel = Label("percentLabel", lp.FuelBuyWindow.transform);
		GameObject fw = lp.FinishWindow = Window("FinishWindow", t, "ButtonFinishOk", "FinishWindowOK");
		FinishWindowHelper fh = fw.AddComponent<FinishWindowHelper>();
		fh.OneStar = Obj("OneStar", fw.transform);
		fh.TwoStar = Obj("TwoStar", fw.transform);
		fh.TreeStar = Obj("TreeStar", fw.transform);
		fh.FullCargoLabel = Label("FullCargoLabel", fw.transform);
		fh.LostCargoLabel = Label("LostCargoLabel", fw.transform);
		fh.OwerallLabel = Label("OwerallLabel", fw.transform);
		lp.RestartLevelCargoLost = Window("CargoLostWindow", t, "ButtonRestartLevel", "RestartLevelButton");

		Obj("path_arrow", null, typeof(pathArrow));
		Obj("radar", null);
		Obj("Camera", null, typeof(Camera));
		// The sounds Player's GameMain and GuiMain play, and the ones setSoundValue finds.
		GameObject player = GameObject.Find("Player");
		// The level expects a Player with GameMain and GuiMain to exist already, so scene01 can
		// only be built after the main menu has created one; otherwise this line throws.
		GameMain gm = player.GetComponent<GameMain>();
		GuiMain gui = player.GetComponent<GuiMain>();
		gm.ConnectSound = Sound("ConnectSound");
		gm.A_TargetFinish = Sound("A_TargetFinish").gameObject;
		gui.LevelOverSound = Sound("LevelOverSound");
		gui.LevelOverCoin = Sound("CoinSound");
		Sound("buttonSound");
		// The world and play objects are added last, after the camera windows and the Player's
		// sounds are wired.
		FarmWorldObjects();
		PlayObjects();
	}

	// The HUD: the driving buttons (press and release), the menu buttons, the labels and the fuel needle.
	static void IngameGui()
	{
		Transform gui = Obj("IngameGui", null).transform;
		foreach (string b in new[] { "Gas", "Brake", "Left", "Right" })
		{
			// Each driving button carries two UIButtonMessage components. The first, made by
			// Button and switched to OnPress, sends, for example, GasButtonPressed. The second
			// sends GasButtonReleased on release. Both have a null target.
			GameObject go = Button(b + "Button", gui, null, b + "ButtonPressed");
			go.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
			UIButtonMessage r = go.AddComponent<UIButtonMessage>();
			r.functionName = b + "ButtonReleased";
			r.trigger = UIButtonMessage.Trigger.OnRelease;
		}
		// The entries are name and function pairs, read two at a time.
		string[] clicks = { "HelpButton", "showHelp", "PauseButton", "showPause", "RestartButton", "showRestart", "ConnectButton", "UnJoinCargo", "FuelButton", "showGetFuel" };
		for (int i = 0; i < clicks.Length; i += 2) Button(clicks[i], gui, null, clicks[i + 1]);
		foreach (string l in new[] { "Time", "MissionCount", "kmLabel" }) Label(l, gui);
		Obj("fuelMutato", gui);
	}

	/// <summary>
	/// Every prefab is registered under "prefabs/" plus its name. PlayPrefabs later loads the
	/// tractors by that path to add their TrBody, so this builder must run first, as RegisterLevel
	/// orders it.
	/// </summary>
	static void LevelPrefabs()
	{
		foreach (string n in Tractors)
		{
			GameObject tr = Obj(n, null, typeof(Rigidbody), typeof(AudioSource));
			tr.tag = "traktor";
			CarControll cc = tr.AddComponent<CarControll>();
			cc.FrontLeftWheel = Obj("WheelFL", tr.transform).AddComponent<WheelCollider>();
			cc.FrontRightWheel = Obj("WheelFR", tr.transform).AddComponent<WheelCollider>();
			cc.BackLeftWheel = Obj("WheelBL", tr.transform).AddComponent<WheelCollider>();
			cc.BackRightWheel = Obj("WheelBR", tr.transform).AddComponent<WheelCollider>();
			cc.GearRatio = new[] { 4f, 2.5f, 1.5f, 1f };
			// The hitch behind the tractor.
			Obj("TrJoin", tr.transform, typeof(BoxCollider)).transform.localPosition = new Vector3(0, 0.5f, -2.5f);
			Resources.Register("prefabs/" + n, tr);
		}
		foreach (string ut in Trailers)
		{
			Resources.Register("prefabs/" + ut, Trailer(ut, Join(ut), null));
			// The "_b" variant is a separate trailer named with the suffix, but it keeps the same
			// join collider name as the plain one.
			Resources.Register("prefabs/" + ut + "_b", Trailer(ut + "_b", Join(ut), null));
		}
		Resources.Register("prefabs/checker", Checker());
		foreach (string n in Cargo)
		{
			GameObject c = Obj(n, null);
			// The tagged rigidbody and its RakomanyProp sit on the child "piece", not on the
			// cargo's root.
			Obj("piece", c.transform, typeof(Rigidbody), typeof(RakomanyProp)).tag = "szalitmany";
			Resources.Register("prefabs/" + n, c);
		}
		// The three texture paths are registered as blank textures.
		foreach (string p in new[] { "level/Textures/target_to", "level/Textures/target_from2", "terrain/detailtexture/tractor_detail2" })
			Resources.Register(p, new Texture2D());
	}
}
