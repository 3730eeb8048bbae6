// The farm world's objects (scene01) and the menus' helper objects: one of each script, wired as it reads its
// fields, blank art; the prefabs they spawn are built with them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static GameObject At(string name, float x, float y, float z, params Type[] c)
	{
		// The object is created at the root and then placed at the world position.
		GameObject go = Obj(name, null, c);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The listed components are added first and the component T last; y is always 0, and T is what
	/// is returned.
	/// </summary>
	static T Add<T>(string name, float x, float z, params Type[] c) where T : Component { return At(name, x, 0, z, c).AddComponent<T>(); }

	static Transform Child(Component parent, string name, float x, float y, float z, params Type[] c)
	{
		// This overload creates a new child at a local position, unlike LevelScenes' Child, which
		// looks up an existing one.
		GameObject go = Obj(name, parent.transform, c);
		go.transform.localPosition = new Vector3(x, y, z);
		return go.transform;
	}

	/// <summary>
	/// Every animal and crew member gets a child named "model" with an Animation and an
	/// AudioSource, and it is stored in that script's model field.
	/// </summary>
	static GameObject Model(Component parent) { return Obj("model", parent.transform, typeof(Animation), typeof(AudioSource)); }

	/// <summary>
	/// Plain makes a root object at its default position and returns its transform.
	/// </summary>
	static Transform Plain(string name, params Type[] c) { return Obj(name, null, c).transform; }

	static birka Birka(float x, float z)
	{
		birka b = Add<birka>("birka", x, z, typeof(BoxCollider));
		b.b = Model(b);
		return b;
	}

	static greys Grey(string name, string tag, float x, float z)
	{
		// The tag is passed apart from the name, so the three crew prefabs carry "grey1" to
		// "grey3" while the scene's own greys is tagged "grey1".
		GameObject go = At(name, x, 0, z, typeof(BoxCollider), typeof(Rigidbody));
		go.tag = tag;
		greys g = go.AddComponent<greys>();
		g.grey = Model(g);
		return g;
	}

	// A car's LOD parts and meshes: each alap* part with a MeshFilter, blank near, far and empty meshes.
	static T Car<T>(string name, string tag, float x, float z) where T : Component
	{
		// Reflection walks T's public fields. Mesh fields get the near, far or empty mesh by
		// prefix, shared among all fields of one car. Fields starting with "alap" get a child with
		// a MeshFilter and MeshRenderer, and fields ending in "kerek" get a child transform at the
		// origin.
		GameObject go = At(name, x, 0, z, typeof(BoxCollider), typeof(Rigidbody), typeof(MeshRenderer));
		go.tag = tag;
		T car = go.AddComponent<T>();
		Mesh near = new Mesh { name = "kozel" }, far = new Mesh { name = "tavol" }, none = new Mesh { name = "ures" };
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			// A Mesh field is handled before the name checks, so a Mesh named "alap..." gets a
			// mesh, not a child object.
			if (f.FieldType == typeof(Mesh)) f.SetValue(car, f.Name.StartsWith("lodkozel") ? near : f.Name.StartsWith("lodtavol") ? far : none);
			else if (f.Name.StartsWith("alap")) f.SetValue(car, Obj(f.Name, go.transform, typeof(MeshFilter), typeof(MeshRenderer)));
			else if (f.Name.EndsWith("kerek")) f.SetValue(car, Child(car, f.Name, 0, 0, 0));
		}
		// T must declare a public field named utkozeshang; otherwise GetField returns null and
		// this line throws.
		typeof(T).GetField("utkozeshang").SetValue(car, Obj("utkozeshang", go.transform, typeof(AudioSource)));
		return car;
	}

	public static void FarmWorldObjects()
	{
		// The prefabs the world's scripts spawn.
		Transform sheep = null, cow = null, dead = null, pieces = null, fallen = null, logs = null, scarecrow = null, pumpkin = null,
			spill = null, roof = null, strike = null, leaves = null, butterflies = null, mud = null, cloud = null, trakiPrefab = null;
		greys[] crew = new greys[3];
		Engine.BuildPrefab(() =>
		{
			sheep = Birka(0, 0).transform;
			cow = Plain("tehen", typeof(Rigidbody), typeof(BoxCollider));
			for (int i = 0; i < 3; i++) crew[i] = Grey("grey" + (i + 1), "grey" + (i + 1), 0, 0);
			dead = Plain("csirke_halott");
			Child(dead, "blood", 0, 0, 0, typeof(MeshRenderer), typeof(blood));
			pieces = Plain("crate_breaked", typeof(crate_breaked));
			fallen = Plain("fadestroyed", typeof(BoxCollider), typeof(fadestroyed));
			logs = Plain("faronkok_gurul", typeof(torol_tavolit));
			scarecrow = Plain("madarijeszto_torott", typeof(torol_tavolit));
			pumpkin = Plain("tok_darabok", typeof(tok_darabok));
			spill = Plain("toitoi_kifolyt");
			roof = Plain("teto_leesett");
			strike = Plain("csapas", typeof(switch_tavoli));
			leaves = Plain("bokor_levelek");
			butterflies = Plain("lepkek");
			mud = Plain("sar", typeof(ragad));
			halodown flash = Plain("villam", typeof(LensFlare), typeof(halodown)).GetComponent<halodown>();
			// The flash's light object is the flash itself. The cloud prefab then holds the
			// flash's transform as its villam.
			flash.lightGameObject = flash.gameObject;
			felho f = Plain("felho", typeof(felho)).GetComponent<felho>();
			f.villam = flash.transform;
			cloud = f.transform;
			trakiPrefab = Car<ufotraki>("ufotraki", "ufotraki", 0, 0).transform;
		});
		// This 4000 by 4000 ground is named and tagged "terrain", with its top face at y 0,
		// alongside the level's own tractor_terrain1.
		BoxCollider ground = Add<BoxCollider>("terrain", 0, 0);
		ground.tag = "terrain";
		ground.size = new Vector3(4000, 1, 4000);
		ground.center = new Vector3(0, -0.5f, 0);

		// J24 animals, along z = 300.
		Birka(0, 300);
		csirke c = Add<csirke>("csirke", 200, 300, typeof(BoxCollider));
		c.c = Model(c);
		c.halott = dead;
		c.kot = new AudioClip();
		c.kotkotkot = new AudioClip();
		nyuszi n = Add<nyuszi>("nyuszi", 400, 300, typeof(BoxCollider));
		n.d = Model(n);
		// The nyuszi2 script shares the object with nyuszi, and its skidcoll is a child
		// BoxCollider half a unit up.
		n.gameObject.AddComponent<nyuszi2>().skidcoll = Child(n, "skidcoll", 0, 0.5f, 0, typeof(BoxCollider)).GetComponent<BoxCollider>();
		szarvas sz = Add<szarvas>("szarvas", 600, 300, typeof(BoxCollider));
		sz.e = Model(sz);
		greys g = Grey("greys", "grey1", 800, 300);
		greys_waypoint w1 = Add<greys_waypoint>("greys_waypoint1", 800, 340, typeof(BoxCollider)), w2 = Add<greys_waypoint>("greys_waypoint2", 840, 340, typeof(BoxCollider));
		// Both g.hova and w1.hova point at w2, and w2 points back at w1, so the two waypoints form
		// a loop.
		g.hova = w1.hova = w2.transform;
		w2.hova = w1.transform;

		// J26 the UFO, its cow, drop points, landing site and hiding spot; a second sheep; the UFO tractor and its mother ship.
		ufo u = Add<ufo>("ufo", -600, 0, typeof(BoxCollider), typeof(AudioSource));
		// u.f is the UFO's own transform. Its lights and tractor beam start inactive.
		u.f = u.transform;
		u.figyel = true;
		u.ufoanim = Obj("ufoanim", u.transform, typeof(Animation));
		u.fenyek = Obj("fenyek", u.transform);
		u.fenyek.SetActive(false);
		u.tractorbeam = Obj("tractorbeam", u.transform);
		u.tractorbeam.SetActive(false);
		u.grey1pos = Child(u, "grey1pos", -1, 0, 0);
		u.grey2pos = Child(u, "grey2pos", 0, 0, 1);
		u.grey3pos = Child(u, "grey3pos", 1, 0, 0);
		Child(u, "ajto", 0, 0, -3, typeof(BoxCollider));
		u.tehen = cow;
		u.birka = sheep;
		u.ufonauta1 = crew[0].gameObject;
		u.ufonauta2 = crew[1].gameObject;
		u.ufonauta3 = crew[2].gameObject;
		At("ufostehenfekszik", -560, 0, 0, typeof(Rigidbody), typeof(BoxCollider));
		Birka(-600, 40);
		u.waypints = new[] { At("ufowaypoint1", -640, 0, 0).transform, At("ufowaypoint2", -600, 0, -40).transform };
		At("ufowaypoints6", -600, 0, -80);
		At("ufowaypoints5to", -600, 0, 300);
		u.buvohelyek = new[] { At("ufobuvohely", -700, 0, 0).transform };
		Car<ufotraki>("ufotraki", "ufotraki", 600, -300);
		utvonal_ufotrakinak route = Add<utvonal_ufotrakinak>("ufotrakicel", 600, -200, typeof(BoxCollider));
		route.tag = "ufotrakicel";
		route.hova = new Transform[2];
		// Each route point is created, stored in route.hova and given a hova list holding only
		// ufotrakicel. i = 0 puts ufotrakiut1 at x 700, and i = 1 puts ufotrakiut2 at x 500, both
		// at z -200.
		for (int i = 0; i < 2; i++) (route.hova[i] = Add<utvonal_ufotrakinak>("ufotrakiut" + (i + 1), 700 - 200 * i, -200, typeof(BoxCollider)).transform).GetComponent<utvonal_ufotrakinak>().hova = new[] { route.transform };
		ufotrakimothership m = Add<ufotrakimothership>("ufotrakimothership", 600, 200, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
		// Add always puts y at 0, so the position is set again to lift the mother ship to height
		// 60.
		m.transform.position = new Vector3(600, 60, 200);
		m.ufo = Child(m, "mothership_body", 0, 0, 0);
		m.ufotraki = trakiPrefab;
		m.indul = true;
		At("ufocel", 600, 60, 300, typeof(BoxCollider)).tag = "ufocel";
		At("ufoidepakol", 600, 0, 300).tag = "ufoidepakol";

		// J25 traffic: a car heading for a loop of route points with a fork at utvonal2.
		auto a = Car<auto>("auto", "auto", 0, -400);
		a.cipel = Obj("cipel", a.transform);
		a.textureroncs = new Texture2D();
		utvonal[] r = new utvonal[4];
		// Read by index, the pairs place utvonal1 at (0, -300), utvonal2 at (0, -200), utvonal3 at
		// (100, -100) and utvonal4 at (-100, -100).
		float[] rx = { 0, 0, 100, -100 }, rz = { -300, -200, -100, -100 };
		for (int i = 0; i < 4; i++) r[i] = Add<utvonal>("utvonal" + (i + 1), rx[i], rz[i], typeof(BoxCollider));
		r[0].hova = r[1].transform; r[0].hova_visszafele = r[3].transform;
		r[1].hova = r[2].transform; r[1].hova2 = r[3].transform; r[1].hova_visszafele = r[0].transform;
		// Forward links run 1 to 2, then 2 to 3 or, through hova2, 2 to 4, then 3 and 4 back to 1.
		// Backward links run 1 to 4, 2 to 1, and 3 and 4 to 2. The car starts heading for
		// utvonal1.
		r[2].hova = r[3].hova = r[0].transform; r[2].hova_visszafele = r[3].hova_visszafele = r[1].transform;
		a.hova = r[0].transform;

		// J27 breakables and props, 4 apart along z = 600.
		Add<crate>("crate", 0, 600, typeof(BoxCollider)).dobozdarabok = pieces;
		fa t = Add<fa>("fa", 4, 600, typeof(BoxCollider), typeof(MeshRenderer));
		t.mit = fallen;
		faronkok fr = Add<faronkok>("faronkok", 8, 600, typeof(BoxCollider));
		fr.helyere = Obj("helyere", fr.transform);
		fr.hova = Child(fr, "hova", 0, 3, 0);
		fr.mit = logs;
		madarijeszto_hit sc = Add<madarijeszto_hit>("madarijeszto", 12, 600, typeof(BoxCollider));
		sc.helyettes = scarecrow;
		// The cloth's mesh is given four vertices and no triangles.
		Child(sc, "rongy", 0, 2, 0, typeof(MeshFilter), typeof(rongy)).GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up, Vector3.one } };
		tok pk = Add<tok>("tok", 16, 600, typeof(BoxCollider));
		pk.torott = pumpkin;
		pk.foldonvan = true;
		toitoi tt = Add<toitoi>("toitoi", 20, 600, typeof(BoxCollider), typeof(MeshRenderer));
		tt.mit = spill;
		tt.textureroncs = new Texture2D();
		tt.utkozeshang = Obj("utkozeshang", tt.transform, typeof(AudioSource));
		teto roofTop = Add<teto>("teto", 24, 600);
		roofTop.mit = roof;
		roofTop.hova = roofTop.transform;
		GameObject[] posts = new GameObject[3];
		// The three posts stand at x 22, 24 and 26, around the roof at 24. Each is also a crate,
		// breaking into the same pieces prefab.
		for (int i = 0; i < 3; i++) { posts[i] = At("oszlop" + (i + 1), 22 + 2 * i, 0, 600, typeof(BoxCollider)); posts[i].AddComponent<crate>().dobozdarabok = pieces; }
		roofTop.oszlop1 = posts[0]; roofTop.oszlop2 = posts[1]; roofTop.oszlop3 = posts[2];
		Add<kereszt>("kereszt", 28, 600, typeof(BoxCollider)).csapas = strike;
		Add<bokor>("bokor", 32, 600, typeof(BoxCollider)).mit = leaves;
		lepke_switch ls = Add<lepke_switch>("lepke_switch", 36, 600, typeof(BoxCollider));
		ls.mit = butterflies;
		ls.hova = Child(ls, "hova", 0, 1, 0);
		Add<sfx_hitfence>("sfx_hitfence", 40, 600, typeof(BoxCollider), typeof(AudioSource)).hangok = new[] { new AudioClip(), new AudioClip() };
		Add<simpleinstantiate>("simpleinstantiate", 44, 600, typeof(BoxCollider)).mit = mud;
		Add<rigidbodylod>("rigidbodylod", 48, 600, typeof(BoxCollider));
		toregeneralodik tower = Add<toregeneralodik>("toregeneralodik", 52, 600);
		// Add places the tower at y 0, so it is raised to 7.5 afterwards.
		tower.transform.position = new Vector3(52, 7.5f, 600);
		tower.goz = Obj("goz", tower.transform);
		tower.regeneral = true;

		// J28 ambient and screen helpers, along z = -600.
		Add<felho_zona>("felho_zona", 0, -600, typeof(BoxCollider)).felho = cloud;
		Add<galambok>("galambok", 20, -600, typeof(MeshRenderer));
		Add<rotate_around>("rotate_around", 40, -600);
		Add<WindTurbine>("WindTurbine", 60, -600);
		FPSHUD fps = Add<FPSHUD>("FPSHUD", 80, -600);
		fps.fpsLabel = Label("fps", fps.transform);
		IngameBannerHelper bh = Add<IngameBannerHelper>("IngameBannerHelper", 100, -600);
		bh.felso_sor = Obj("felso_sor", bh.transform);
		Add<CgOffset>("CgOffset", 120, -600, typeof(Rigidbody));
		UtProperties tr = Add<UtProperties>("UtProperties", 140, -600, typeof(Rigidbody));
		tr.Wheel01 = Child(tr, "Wheel01", -1, 0, 0);
		tr.Wheel02 = Child(tr, "Wheel02", 1, 0, 0);
		tr.JoinPoint = Child(tr, "JoinPoint", 0, 0, 2);
		tr.mainTransform = tr.transform;
		// Each trailer wheel gets a WheelCollider on the same child transform that the Wheel01 and
		// Wheel02 fields point to.
		tr.w1coll = tr.Wheel01.gameObject.AddComponent<WheelCollider>();
		tr.w2coll = tr.Wheel02.gameObject.AddComponent<WheelCollider>();
		WheelCollider wc = Add<WheelCollider>("kerek", 160, -600);
		// The alignment script on the child is pointed at the parent's WheelCollider.
		Child(wc, "WheelAlignment_Script", 0, 0, 0, typeof(WheelAlignment_Script)).GetComponent<WheelAlignment_Script>().CorrespondingCollider = wc;
		flashbutton fb = Add<flashbutton>("flashbutton", 180, -600, typeof(UIImageButton));
		fb.fuelButton = fb.gameObject;
		fb.GetComponent<UIImageButton>().target = Obj("sprite", fb.transform, typeof(UISprite)).GetComponent<UISprite>();
		// Button builds the object at the root with a null target, and it is then moved to x 260,
		// z -600.
		Button("ReInitTarget", null, null, "").AddComponent<ReInitTarget>().transform.position = new Vector3(260, 0, -600);
		Add<UtColliderHelper>("UtColliderHelper", 200, -600, typeof(BoxCollider));
		Add<UtColliderMessage>("UtColliderMessage", 220, -600);
		// A screen that hides the HUD labels while it shows; it starts hidden.
		Obj("hideDisplay", At("overlay", 240, 0, -600, typeof(UIPanel)).transform, typeof(hideDisplay)).SetActive(false);
	}

	public static void MenuWorldObjects()
	{
		GarageCarRotate gr = Add<GarageCarRotate>("GarageCarRotate", 0, 0);
		gr.mainTransform = Child(gr, "garage_car", 0, 0, 0);
		Add<CameraScaleHelper>("CameraScaleHelper", 0, 0, typeof(Camera));
		Add<GuiHelper>("GuiHelper", 0, 0);
		Add<GuiHelperBoxtransform>("GuiHelperBoxtransform", 0, 0);
		Add<GuiTextRotate>("GuiTextRotate", 0, 0).texture = new Texture2D();
		// The map's tips go on the loading panel, shown while a level loads.
		MainMenuHelper mh = Camera.main ? Camera.main.GetComponent<MainMenuHelper>() : null;
		foreach (string s in new[] { "randomtippek", "randomtippekterkepre" })
		{
			// randomtippek always sits at the root. randomtippekterkepre goes under the Loading
			// panel, which MainMenu hides, so its tips stay inactive in the hierarchy until
			// Loading shows.
			GameObject holder = Obj(s, s == "randomtippek" || !mh ? null : mh.Loading.transform);
			GameObject[] tips = new GameObject[4];
			// Four tips per holder are created, each set inactive.
			for (int i = 0; i < 4; i++) { tips[i] = Obj(s + "_tipp" + i, holder.transform); tips[i].SetActive(false); }
			if (s == "randomtippek") holder.AddComponent<randomtippek>().tippek = tips;
			else holder.AddComponent<randomtippekterkepre>().tippek = tips;
		}
	}

	// "state NAME": where the object is, its hidden or animated children, its body, and its scripts' set flags, numbers and targets.
	public static string Describe(string name)
	{
		// Only an active object can be found, so a hidden one reports "no active object".
		GameObject go = GameObject.Find(name);
		if (!go) return "no active object " + name;
		// The first entry gives the position, then ", rigidbody" when there is one, and ", hidden"
		// only when a renderer exists and is disabled.
		List<string> s = new List<string> { name + " at " + go.transform.position + (go.rigidbody ? ", rigidbody" : "") + (go.renderer && !go.renderer.enabled ? ", hidden" : "") };
		// A direct child is listed when it is inactive ("hidden") or when its animation is playing
		// ("plays" plus the playing value). An inactive child is never checked for animation.
		foreach (Transform ch in go.transform)
			if (!ch.gameObject.activeSelf || ch.animation && ch.animation.isPlaying) s.Add(ch.name + (ch.gameObject.activeSelf ? " plays " + ch.animation.playing : " hidden"));
		foreach (Component c in go.GetComponents<MonoBehaviour>())
			if (c.GetType().Assembly == typeof(GameMain).Assembly)
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					// A true flag prints its name alone, and a false one is left out. Ints and
					// floats print to two decimals, so 3.14159 gives "3.14" and 2 gives "2". A set
					// Transform prints its target's name unless the field is thisTransform or
					// myTransform. Other field types are ignored.
					if (v is bool) { if ((bool)v) s.Add(f.Name); }
					else if (v is int || v is float) s.Add(f.Name + "=" + Convert.ToSingle(v).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
					else if (v is Transform && (Transform)v && f.Name != "thisTransform" && f.Name != "myTransform") s.Add(f.Name + "=" + ((Transform)v).name);
				}
		// The entries are joined with commas in the order gathered: the header, then the children,
		// then each script's fields.
		return string.Join(", ", s);
	}
}
