// The host: does what the Unity player would do for the game's scripts. It registers the stand-in scenes and
// prefabs, boots "MainMenu", runs frames and turns typed commands into taps, keys and physics events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class GameHost
{
	/// <summary>
	/// Each engine frame advances by one sixtieth of a second, so "frames 60" runs one simulated
	/// second of game time.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	// Builds the scenes, loads "MainMenu" and runs the first frames (Start, the XML, the save).
	public static GameHost Boot()
	{
		// The engine and plugin state is reset first, so a second Boot in the same process starts
		// from empty state. The screen size is set before any scene loads, so code that reads
		// Screen during the load sees 800 by 480.
		Engine.Reset();
		PluginStandIns.Reset();
		Screen.width = 800;
		Screen.height = 480;
		// The scenes must be registered before LoadScene, which asks for "MainMenu" by its
		// registered name.
		Scenes.Register();
		Engine.LoadScene("MainMenu", false);
		GameHost host = new GameHost();
		host.Frames(3);
		return host;
	}

	/// <summary>
	/// The "Player" object is looked up on every read rather than cached, so the property follows
	/// whichever Player is active now. It is null when there is none or when that object has no
	/// GameMain.
	/// </summary>
	public GameMain Main { get { GameObject p = GameObject.Find("Player"); return p ? p.GetComponent<GameMain>() : null; } }

	public void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.RunFrame(FrameTime);
	}

	// The active object of that name, or null.
	public static GameObject Active(string name) { return GameObject.Find(name); }

	// Runs one command line; returns what it prints.
	public string Do(string line)
	{
		// The line is split on spaces with empty parts dropped, while rest keeps everything after
		// the command word with its inner spaces. For example, "gui  Start Game" gives w[0] =
		// "gui" and rest = "Start Game", so captions and object names with spaces pass through
		// whole.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// A blank or whitespace-only line prints nothing and runs no frames.
		if (w.Length == 0) return "";
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0])
		{
		case "frames":
			// int.Parse throws on a missing or non-numeric count, and nothing here catches it.
			Frames(int.Parse(rest));
			return "";
		case "click":
		case "press":
		case "release":
		{
			GameObject go = Active(rest);
			if (!go) return "no active object " + rest;
			// A click sends OnClick with no argument. Press and release both send OnPress, with
			// true for press and false for release. DontRequireReceiver means an object without a
			// handler is passed over quietly.
			if (w[0] == "click") go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			else go.SendMessage("OnPress", w[0] == "press", SendMessageOptions.DontRequireReceiver);
			return "";
		}
		case "key":
			// The key is parsed as a KeyCode member name, matching case, as in "key Escape". An
			// unknown name throws.
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
			return "";
		case "axis":
			// This command and the ones below it read w[1], w[2] and so on directly, so missing
			// arguments throw an index error.
			Input.SetAxis(w[1], Num(w[2]));
			return "";
		case "tilt":
			Input.acceleration = new Vector3(Num(w[1]), Num(w[2]), Num(w[3]));
			return "";
		case "slide":
		{
			GameObject go = Active(w[1]);
			UISlider slider = go ? go.GetComponent<UISlider>() : null;
			if (!slider) return "no active slider " + w[1];
			slider.sliderValue = Num(w[2]);
			return "";
		}
		case "gui":
			GUI.Click(rest);
			return "";
		case "enter":
		case "stay":
		case "exit":
		case "hit":
			// Only the two words after the kind are used, so objects whose names contain spaces
			// can't be named here.
			return Physics(w[0], w[1], w[2]);
		case "move":
		{
			GameObject go = Active(w[1]);
			if (!go) return "no active object " + w[1];
			go.transform.position = new Vector3(Num(w[2]), Num(w[3]), Num(w[4]));
			return "";
		}
		case "rpm":
		{
			GameObject go = Active(w[1]);
			if (!go) return "no active object " + w[1];
			// Every WheelCollider on the object and on its direct children gets the same rpm;
			// deeper descendants are not reached. A tractor built by LevelPrefabs keeps its four
			// wheels directly under it, so all four are set.
			foreach (WheelCollider wc in go.GetComponents<WheelCollider>()) wc.rpm = Num(w[2]);
			foreach (Transform child in go.transform)
				foreach (WheelCollider wc in child.GetComponents<WheelCollider>()) wc.rpm = Num(w[2]);
			return "";
		}
		case "state":
			// With a name, this describes that one object; with no name, it prints the whole game
			// summary.
			return rest.Length > 0 ? Scenes.Describe(rest) : State();
		case "quit":
			Quit();
			return "";
		case "pause":
		case "resume":
			// Pause sends focus false, then pause true; resume sends the same two messages in the
			// same order with both flags flipped.
			Engine.SendToAll("OnApplicationFocus", w[0] == "resume");
			Engine.SendToAll("OnApplicationPause", w[0] == "pause");
			return "";
		}
		return "unknown command " + w[0];
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
	/// </summary>
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// OnTriggerEnter/Stay/Exit or OnCollisionEnter on A, with B's collider.
	string Physics(string kind, string a, string b)
	{
		GameObject ga = Active(a), gb = Active(b);
		// When both objects are missing, the message names A, because ga is checked first.
		if (!ga || !gb) return "no active object " + (ga ? b : a);
		// If B has no Collider, a BoxCollider is added to it, and it stays there for later
		// commands.
		Collider other = gb.GetComponent<Collider>() ?? gb.AddComponent<BoxCollider>();
		if (kind == "hit")
		{
			// relativeVelocity is taken from B's attached rigidbody only, or zero when B has none;
			// A's own motion is not taken into account.
			Collision c = new Collision { collider = other, relativeVelocity = other.attachedRigidbody ? other.attachedRigidbody.velocity : Vector3.zero };
			ga.SendMessage("OnCollisionEnter", c, SendMessageOptions.DontRequireReceiver);
		}
		else
			ga.SendMessage(kind == "enter" ? "OnTriggerEnter" : kind == "stay" ? "OnTriggerStay" : "OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
		return "";
	}

	// What the menu screens show besides labels: the options' settings and the volumes they give, the credits' scroll,
	// the background each level button shows (BgLocked, Bg0, Bg01..Bg03 by stars; Sel when selected).
	static void MenuState(StringBuilder sb, GameMain gm, MainMenuHelper mh)
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		GameObject music = GameObject.Find("MainMusic");
		// The options line appears only while the Options panel is active in the hierarchy and a
		// MainMusic object exists. The effects volume is read from the AudioSource on
		// MainMenuHelper's own object.
		if (mh.Options && mh.Options.activeInHierarchy && music)
			sb.AppendLine(string.Format(c, "options: music {0:0.#}, effects {1:0.#}, HQ terrain {2}, tilt steering {3}, sensitivity {4:0.##}; volumes: music {5:0.##}, effects {6:0.##}",
				gm.MusicValue, gm.SoundFxValue, gm.HqTerrain, gm.bEnableAccelerator, gm.LowPassKernelWidthInSeconds, music.audio.volume, mh.GetComponent<AudioSource>().volume));
		CreditListHelper credits = mh.Credits ? mh.Credits.GetComponent<CreditListHelper>() : null;
		if (credits && credits.gameObject.activeInHierarchy) sb.AppendLine("credits: grid at y " + credits.grid.transform.localPosition.y.ToString("0.#", c));
		GameObject[] levels = GameObject.FindGameObjectsWithTag("levelbutton");
		// Each level button is listed with the names of its direct children that start with "Bg"
		// and are activeSelf, for example "Level3 Bg02".
		if (levels.Length > 0)
			sb.AppendLine("levels: " + string.Join(", ", levels.Select(b => b.name + " " + string.Join(" ", b.transform.Cast<Transform>()
				.Where(t => t.name.StartsWith("Bg") && t.gameObject.activeSelf).Select(t => t.name)))));
	}

	/// <summary>
	/// This only broadcasts OnApplicationQuit with a null argument; it doesn't stop the command
	/// loop.
	/// </summary>
	public void Quit() { Engine.SendToAll("OnApplicationQuit", null); }

	public string State()
	{
		StringBuilder sb = new StringBuilder();
		GameMain gm = Main;
		if (gm)
		{
			// The level is shown one-based, so a CurrentHaulageLevel of 0 prints "level 1". Fuel
			// is printed only when Traktors has an entry at the SelectedCar index.
			sb.AppendLine("GameState " + gm.GameState + ", GameMode " + gm.GameMode + ", coins " + gm.CoinNum + ", car " + gm.SelectedCar
				+ ", level " + (gm.CurrentHaulageLevel + 1)
				+ (gm.Traktors.Count > gm.SelectedCar ? ", fuel " + gm.Traktors[gm.SelectedCar].iCurrentFuel.ToString("0.#", CultureInfo.InvariantCulture) : "")
				+ (gm.bUnlimitedFuel ? ", unlimited fuel" : ""));
			if (gm.MH)
			{
				MainMenuHelper mh = gm.MH;
				GameObject[] panels = { mh.MainMenu, mh.Credits, mh.Coinshop, mh.GarageMenu, mh.Options, mh.ModeSelector, mh.LevelSelector, mh.Loading };
				// Only panels that are set and active in the hierarchy are named, in the order of
				// the array.
				sb.AppendLine("panels: " + string.Join(", ", panels.Where(p => p && p.activeInHierarchy).Select(p => p.name)));
				MenuState(sb, gm, mh);
			}
			// The first LevelPanelHelper found is used; outside the level scene there is none, and
			// the windows line is skipped.
			LevelPanelHelper lp = (LevelPanelHelper)UnityEngine.Object.FindObjectsOfType(typeof(LevelPanelHelper)).FirstOrDefault();
			if (lp)
			{
				GameObject[] windows = { lp.PauseWindow, lp.RestartWindow, lp.AssigmentWindow, lp.TutorialWindow, lp.FuelNeedWindow, lp.FuelBuyWindow, lp.FinishWindow, lp.RestartLevelCargoLost };
				// and the milestone windows GuiMain opens.
				sb.AppendLine("windows: " + string.Join(", ", windows.Where(w => w && w.activeInHierarchy).Select(w => w.name)
					.Concat(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Select(o => o.name).Where(n => n.StartsWith("Milestone_")))));
			}
		}
		List<string> labels = new List<string>();
		// A label is listed only when it is enabled and its text is non-empty, as name=text.
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			if (l.enabled && !string.IsNullOrEmpty(l.text)) labels.Add(l.name + "=" + l.text);
		sb.AppendLine("labels: " + string.Join(" | ", labels));
		sb.Append("gui: " + string.Join(" | ", GUI.Labels));
		return sb.ToString();
	}
}
