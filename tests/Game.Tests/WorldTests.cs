/*
 * Drives the farm world through the real menu: each test boots the host, taps through to a
 * practice level, then moves and collides the spawned tractor with host commands and steps frames
 * to check how the scene's scripts respond. The host and tractor fields are filled per test by
 * Level or SeededLevel. Menu must run before Level, and SeededLevel seeds UnityEngine.Random
 * before the menu so that the level's random draws repeat. Until polls a condition one frame at a
 * time. The menu helpers test (J28) boots without the helpers first, then continues into the level
 * with Level(false).
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The farm world (J24-J28) in a practice level started with the menu's taps, driven by the host's commands on the real
// tractor (TrBody is its part tagged carparts); the menu helpers in the booted MainMenu; then the rules they rest on.
[Collection("engine")]
public class WorldTests
{
	/// <summary>
	/// The spawned tractor's clone name; Do swaps it into any "move T" command so tests can write
	/// the short form.
	/// </summary>
	const string T = "Traktor01_join(Clone)";
	GameHost host;
	GameObject tractor;

	// Taps Play, Practice, Next (to the garage) and Next (the level) but runs not the frame that loads it.
	void Menu()
	{
		// Two frames after each tap let the next panel come up; the last Next is tapped without
		// frames, so Level runs the frame that loads the level.
		foreach (string b in new[] { "PlayButton", "PracticeButton", "NextButton" }) { host.Do("click " + b); host.Frames(2); }
		host.Do("click NextButton");
	}

	// The level as the menu starts it, and a frame for the tractor's and the world's scripts to start.
	void Level(bool boot = true)
	{
		if (boot) { host = TestHost.Boot(); Menu(); }
		// The lambda stores each lookup in the tractor field, and Unity's implicit object-to-bool
		// conversion ends the wait once it exists; the result is ignored, so a missing tractor
		// only shows later as a null.
		Until(() => tractor = F(T), 9);
		host.Frames(1);
	}

	// Seeded before the level, so the animals' draws come the same each run.
	void SeededLevel(int seed) { host = TestHost.Boot(); UnityEngine.Random.InitState(seed); Menu(); Level(false); }

	string Do(string line) { return host.Do(line.Replace("move T", "move " + T)); }
	/// <summary>
	/// The condition is checked before each frame and once more after the loop, so it may run max+1
	/// times and any side effect in it repeats; it returns whether the condition held after at most
	/// max frames.
	/// </summary>
	bool Until(Func<bool> c, int max) { for (int i = 0; i < max && !c(); i++) host.Frames(1); return c(); }
	static GameObject F(string name) { return GameObject.Find(name); }
	static int Count(string name) { return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

	[Fact]
	public void J24_AnimalsFleeHaveABodyOnlyNearTheTractorAndAHitOneIsReplaced()
	{
		Level();
		Do("move T 0 0 295");
		host.Frames(60);
		Assert.Contains("model plays setal", Do("state birka"));
		// After 60 frames birka plays setal and has moved more than 7 units from the tractor.
		Assert.True((F("birka").transform.position - tractor.transform.position).magnitude > 7);
		Do("move T 200 0 285");
		host.Frames(1);
		// At (200,0,285) csirke has a rigidbody; moving to z 250 removes it within two frames, so
		// the body exists only near the tractor.
		Assert.Contains("rigidbody", Do("state csirke"));
		Do("move T 200 0 250");
		host.Frames(2);
		Assert.DoesNotContain("rigidbody", Do("state csirke"));
		Do("hit csirke TrBody");
		host.Frames(1);
		Assert.Equal("no active object csirke", Do("state csirke"));
		// The hit csirke is replaced by a csirke_halott clone at the position asserted here.
		Assert.StartsWith("csirke_halott(Clone) at (200.0, 0.1, 300.0)", Do("state csirke_halott(Clone)"));
		Do("move T 800 0 290");
		host.Frames(30);
		Assert.True(F("greys").transform.position.z > 305);
		Do("enter greys_waypoint2 greys");
		Assert.Contains("hova=greys_waypoint1", Do("state greys"));
	}

	[Fact]
	public void FleeingStartsNearerThanKozelAndStopsOnlyPastTavol()
	{
		Level();
		birka b = F("birka").GetComponent<birka>();
		// at(d) puts the tractor d units behind birka along z, runs one frame and reports whether
		// setal plays.
		Func<float, bool> at = d => { tractor.transform.position = b.transform.position - new Vector3(0, 0, d); host.Frames(1); return b.b.animation.IsPlaying("setal"); };
		// The order matters: 15 does not start fleeing, 9.9 does, 19.9 keeps it going, 20.1 stops
		// it, and 10.1 does not restart it, so the start and stop distances differ.
		Assert.False(at(15));
		Assert.True(at(9.9f));
		Assert.True(at(19.9f));
		Assert.False(at(20.1f));
		Assert.False(at(10.1f));
	}

	[Fact]
	public void J25_CarSpeedsUpTakesARouteForkSlowsWhenHitAndSwapsMeshesByDistance()
	{
		Level();
		auto a = F("auto").GetComponent<auto>();
		float v = a.speed;
		host.Frames(10);
		// Ten frames raise the speed by 0.2, compared to three decimal places.
		Assert.Equal(v + 0.2f, a.speed, 3);
		Do("enter utvonal1 auto");
		Assert.Contains("hova=utvonal2, ittvoltam=utvonal1", Do("state auto"));
		// The seed is set right before the fork at utvonal2, so the route choice lands on utvonal4
		// each run.
		UnityEngine.Random.InitState(1);
		Do("enter utvonal2 auto");
		Assert.Equal("utvonal4", a.hova.name);
		v = a.speed;
		Do("hit auto TrBody");
		// A hit multiplies the speed by 0.975, e.g. 10 becomes 9.75.
		Assert.Equal(v * 0.975f, a.speed);
		Assert.Same(a.textureroncs, a.renderer.material.mainTexture);
		Assert.True(a.utkozeshang.audio.isPlaying);
		tractor.transform.position = a.transform.position + new Vector3(30, 0, 0);
		host.Frames(1);
		Assert.Equal("kozel", a.alaptest.GetComponent<MeshFilter>().mesh.name);
		tractor.transform.position = a.transform.position + new Vector3(60, 0, 0);
		host.Frames(1);
		Assert.Equal("tavol", a.alaptest.GetComponent<MeshFilter>().mesh.name);
		Assert.True(a.cipel.activeSelf);
	}

	static ufo Ufo() { return F("ufo").GetComponent<ufo>(); }

	// The scene's UFO waits on the ground for the tractor (its watch throws only in the frames before the level spawns it).
	[Fact]
	public void J26_UfoTakesOffAsTheTractorNearsBeamsUpTheCowThenDropsIt()
	{
		Level();
		ufo u = Ufo();
		// Counted after the level loads, so any exception thrown during the UFO's jobs fails the
		// last assert.
		int thrown = Engine.exceptions.Count;
		Assert.True(u.figyel && u.all);
		Assert.Equal(new Vector3(-600, 0, 0), u.transform.position);
		UnityEngine.Random.InitState(39);
		Do("move T -600 0 10");
		Assert.True(Until(() => u.missionbocitfelvesz, 300));
		Assert.True(u.szall && !u.figyel);
		Assert.True(Until(() => u.nalamaboci, 900));
		host.Frames(1);
		Assert.Equal("no active object ufostehenfekszik", Do("state ufostehenfekszik"));
		Assert.True(Until(() => u.missionbocitpottyant, 100));
		Assert.True(Until(() => !u.nalamaboci, 900));
		Assert.Equal(2, u.missioncounter);
		Vector3 cow = F("ufostehenfekszik").transform.position;
		// The dropped cow must lie within 1.5 units, measured on the ground plane, of one of the
		// UFO's waypoints.
		Assert.Contains(u.waypints, w => new Vector2(w.position.x - cow.x, w.position.z - cow.z).magnitude < 1.5f);
		Assert.Equal(thrown, Engine.exceptions.Count);
	}

	// The UFO's jobs with seed 4 are two drops with nothing on board, a sheep taken,
	// a cow drop, a sheep again while it holds one, then a tractor scan.
	[Fact]
	public void UfoSentForASheepWhileItHoldsOneLeavesTheSheepOnTheGroundAlone()
	{
		SeededLevel(4);
		ufo u = Ufo();
		Do("move T -600 0 10");
		Assert.True(Until(() => u.nalamabari, 1400));
		birka left = F("birka").GetComponent<birka>();
		Assert.True(Until(() => u.missiontrakitscan, 300));
		// Unity's bool conversion shows the birka object still exists after the UFO has moved on
		// to the tractor scan.
		Assert.True(left);
	}

	[Fact]
	public void UfoHidesAfterMoreThanThreeJobsAndRisesAgainForTheTractor()
	{
		SeededLevel(7);
		ufo u = Ufo();
		// A counter of 4 is past three jobs, so the next job hides the UFO and resets the counter
		// to 0.
		u.missioncounter = 4;
		Do("move T -600 0 10");
		Assert.True(Until(() => u.elbujik, 300));
		Assert.Equal(0, u.missioncounter);
		Assert.True(Until(() => u.figyel, 900));
		// After hiding, the UFO waits again at (-700,0,0), where the tractor is moved next.
		Assert.Equal(new Vector3(-700, 0, 0), u.transform.position);
		Do("move T -700 0 15");
		host.Frames(30);
		// This second takeoff waits its second too, then climbs from the ground before the next job.
		Assert.True(u.varakozik && !u.felszall);
		Assert.True(Until(() => u.szall, 120));
		Assert.False(u.figyel || u.all);
		Assert.True(u.transform.position.y > 10);
		// The next job (seed 7, set before the level) lands the greys: this second landing waits out its animation too.
		Assert.True(Until(() => u.landinganim, 900));
		host.Frames(60);
		Assert.True(u.landinganim);
		Assert.Null(F("grey1(Clone)"));
		Assert.True(Until(() => F("grey1(Clone)"), 60));
	}

	[Fact]
	public void UfoLandsItsGreysWhoReturnOnBoardAndLeaveWithIt()
	{
		Level();
		ufo u = Ufo();
		UnityEngine.Random.InitState(6);
		Do("move T -600 0 10");
		Assert.True(Until(() => u.missionufonautak, 300));
		Assert.True(Until(() => F("grey3(Clone)"), 900));
		Do("move T -590 0 -70");
		host.Frames(30);
		greys g = F("grey1(Clone)").GetComponent<greys>();
		Assert.Equal("ajto", g.hova.name);
		Assert.True(g.grey.animation.IsPlaying("fut"));
		// All three greys enter the UFO; one frame later grey1 is parented to grey1pos.
		for (int i = 1; i <= 3; i++) Do("enter ufo grey" + i + "(Clone)");
		host.Frames(1);
		Assert.Same(u.grey1pos, g.transform.parent);
		Assert.False(u.all);
		// Seated, they wait out the second before the takeoff; then the UFO climbs from the landing site.
		host.Frames(30);
		Assert.NotNull(F("grey1(Clone)"));
		Assert.True(Until(() => u.szall, 200));
		Assert.Null(F("grey1(Clone)"));
		Assert.True(u.transform.position.y > 10);
	}

	[Fact]
	public void MotherShipSetsDownTheUfoTractorThatRoutesAndPacesItself()
	{
		Level();
		host.Frames(30);
		Do("enter ufotrakimothership ufocel");
		Assert.True(Until(() => F("ufotraki(Clone)"), 300));
		Assert.Equal(new Vector3(600, 0, 300), F("ufotraki(Clone)").transform.position);
		Assert.True(Until(() => !F("ufotrakimothership"), 900));
		ufotraki ut = F("ufotraki").GetComponent<ufotraki>();
		Do("enter ufotrakicel ufotraki");
		Assert.Contains(ut.hova.name, new[] { "ufotrakiut1", "ufotrakiut2" });
		Assert.Equal(0f, ut.speed);
		// at(d, n) holds the tractor d units along x from the UFO tractor for n frames and returns
		// its speed: 10.5 at 20 units, 9 at 60 and 0 at 100.
		Func<float, int, float> at = (d, n) => { for (int i = 0; i < n; i++) { tractor.transform.position = ut.transform.position + new Vector3(d, 0, 0); host.Frames(1); } return ut.speed; };
		Assert.Equal(10.5f, at(20, 30));
		Assert.Equal(9f, at(60, 5));
		Assert.Equal(0f, at(100, 30));
	}

	[Fact]
	public void J27_BreakablesSpawnTheirPiecesOnceAndThePiecesGoWhenTheTractorIsFar()
	{
		Level();
		Do("move T 26 0 600");
		// A prop with its own body and physics off spawns beside the tractor: the body it adds gets its mass.
		GameObject prop = new GameObject("prop");
		prop.AddComponent<Rigidbody>();
		prop.transform.position = new Vector3(30, 0, 600);
		prop.AddComponent<rigidbodylod>();
		host.Frames(601);
		Assert.Equal(1000, prop.rigidbody.mass);
		Assert.False(F("toregeneralodik").GetComponent<toregeneralodik>().regeneral);
		foreach (string n in new[] { "crate", "fa", "tok", "madarijeszto", "oszlop1", "oszlop2", "oszlop3", "toitoi", "toitoi", "faronkok", "faronkok", "kereszt", "sfx_hitfence", "simpleinstantiate" })
			Do("hit " + n + " TrBody");
		Do("enter bokor TrBody");
		host.Frames(2);
		Do("hit fadestroyed(Clone) TrBody");
		host.Frames(1);
		foreach (string n in new[] { "crate", "fa", "tok", "madarijeszto", "oszlop1", "teto" }) Assert.Null(F(n));
		Assert.Equal(4, Count("crate_breaked(Clone)"));
		foreach (string n in new[] { "fadestroyed(Clone)", "tok_darabok(Clone)", "madarijeszto_torott(Clone)", "teto_leesett(Clone)", "toitoi_kifolyt(Clone)", "faronkok_gurul(Clone)", "csapas(Clone)", "bokor_levelek(Clone)" })
			Assert.Equal(1, Count(n));
		Assert.Contains("rigidbody", Do("state fadestroyed(Clone)"));
		Assert.Same(tractor.transform, F("sar(Clone)").transform.parent);
		Assert.Equal(tractor.transform.rotation, F("sar(Clone)").transform.rotation);
		Assert.True(F("sfx_hitfence").audio.isPlaying);
		// Moving the tractor to the origin, about 600 units away, removes the listed pieces within
		// two frames, while toitoi_kifolyt stays.
		Do("move T 0 0 0");
		host.Frames(2);
		foreach (string n in new[] { "crate_breaked(Clone)", "fadestroyed(Clone)", "tok_darabok(Clone)", "madarijeszto_torott(Clone)", "faronkok_gurul(Clone)", "csapas(Clone)" })
			Assert.Null(F(n));
		Assert.NotNull(F("toitoi_kifolyt(Clone)"));
	}

	[Fact]
	public void DebrisSpawnedBeforeTheTractorGoesOnceTheTractorIsFar()
	{
		host = TestHost.Boot();
		Menu();
		// Waits for the scene's crate while the level's tractor is not yet spawned, so the debris
		// exists before any tractor does.
		Until(() => F("crate"), 9);
		Assert.Null(F(T));
		// The UFO tractor breaks the crate before the level's tractor is there.
		Do("hit crate ufotraki");
		Level(false);
		Do("move T 0 0 0");
		host.Frames(2);
		Assert.Null(F("crate_breaked(Clone)"));
		// Faults drops the scene UFO's NullReferenceExceptions from the frames before the tractor
		// spawns; nothing else may be thrown.
		Assert.Empty(TestHost.Faults());
	}

	[Fact]
	public void TreeWithRespawnPaysTheTractorHidesAndComesBack()
	{
		Level();
		fa t = F("fa").GetComponent<fa>();
		t.Respawn = t.addcoin = true;
		t.eltolas = new Vector3(0, 1, 0);
		t.transform.localScale = new Vector3(2, 2, 2);
		int coins = host.Main.CoinNum;
		Do("hit fa TrBody");
		Do("hit fa TrBody");
		// Two hits pay 20 coins and spawn one debris clone, so a hit tree pays only once until it
		// returns.
		Assert.Equal(coins + 20, host.Main.CoinNum);
		Assert.Equal(1, Count("fadestroyed(Clone)"));
		Assert.StartsWith("fadestroyed(Clone) at (4.0, 1.0, 600.0)", Do("state fadestroyed(Clone)"));
		// The debris takes the tree's scale of 2.
		Assert.Equal(new Vector3(2, 2, 2), F("fadestroyed(Clone)").transform.localScale);
		host.Frames(595);
		// The tree is still hidden after 595 frames and shown again 10 frames later, with its
		// collider back on.
		Assert.Contains("hidden", Do("state fa"));
		host.Frames(10);
		Assert.DoesNotContain("hidden", Do("state fa"));
		Assert.True(t.collider.enabled);
	}

	[Fact]
	public void StormZoneAfterHundredSecondsBringsACloudThatFollowsTheTractorAndStrikes()
	{
		Level();
		Do("enter felho_zona TrBody");
		host.Frames(1);
		// Entering the zone at the start spawns no cloud; after 6000 frames, 100 seconds at 60
		// fps, the same entry does.
		Assert.Null(F("felho(Clone)"));
		host.Frames(6000);
		Do("enter felho_zona TrBody");
		Transform cloud = F("felho(Clone)").transform;
		Do("move T 0 0 -100");
		host.Frames(120);
		// Within 120 frames the cloud closes to less than 1 unit from the tractor.
		Assert.True((cloud.position - tractor.transform.position).magnitude < 1);
		Assert.True(Until(() => F("villam(Clone)"), 1200));
		host.Frames(30);
		Assert.Equal(0.5f, F("villam(Clone)").GetComponent<LensFlare>().brightness, 1);
		Do("move T -600 0 270");
		host.Frames(300);
		Assert.Equal(new Vector3(-600, 7, 300), cloud.position);
	}

	[Fact]
	public void J28_MenuHelpersTurnScaleAndTipThenTheFarmsAmbientMovesFadesAndScales()
	{
		host = TestHost.Boot();
		float garage = F("garage_car").transform.eulerAngles.y;
		host.Frames(60);
		// The garage car turns 25 degrees in 60 frames.
		Assert.Equal(25, F("garage_car").transform.eulerAngles.y - garage, 0);
		Assert.Equal(1f, F("CameraScaleHelper").camera.orthographicSize);
		Assert.Equal(480 / 1080f / 1.42222226f, F("GuiHelper").transform.localScale.x, 4);
		Menu();
		randomtippekterkepre map = F("randomtippekterkepre").GetComponent<randomtippekterkepre>();
		Assert.Single(map.tippek, t => t.activeSelf);
		// Exactly one tip is shown, and its index is stored in PlayerPrefs under "tippvolt".
		Assert.Equal(map.veletlen, PlayerPrefs.GetInt("tippvolt"));
		Level(false);
		UtProperties glide = F("UtProperties").GetComponent<UtProperties>();
		glide.joinPos = glide.transform.position + new Vector3(0.5f, 0, 2);
		glide.bEnableMoveJoinPoint = true;
		host.Frames(420);
		Assert.False(glide.bEnableMoveJoinPoint);
		// Within 420 frames the object glides to joinPos and clears bEnableMoveJoinPoint.
		Assert.True((glide.transform.position - glide.joinPos).magnitude < 0.01f);
		Transform turbine = F("WindTurbine").transform, around = F("rotate_around").transform;
		float z = turbine.eulerAngles.z, y = around.eulerAngles.y;
		GameObject bunny = F("nyuszi"), wheel = F("WheelAlignment_Script");
		bunny.transform.position = new Vector3(400, 0.8f, 300);
		Do("hit csirke TrBody");
		Do("rpm kerek 60");
		host.Frames(16);
		Assert.Equal(0, bunny.transform.position.y);
		Assert.True(wheel.transform.forward.y < -0.99f);
		Material blood = F("blood").renderer.material;
		// Over 16 frames at 60 fps, about 0.267 s, the alpha drops by 0.08 per second: 1 - 0.0213
		// = 0.9787.
		Assert.Equal(1 - 0.08f * 16 / 60, blood.color.a, 3);
		Assert.True(F("blood").transform.localScale.x > 1);
		Assert.True(F("galambok").transform.position.y > 0 && F("galambok").renderer.material.mainTextureOffset.y > 0);
		Assert.NotEqual(0, F("rongy").GetComponent<MeshFilter>().mesh.vertices[1].z);
		Assert.True(F("flashbutton").GetComponent<UIImageButton>().target.alpha < 1);
		Assert.Same(F("Player"), F("ReInitTarget").GetComponent<UIButtonMessage>().target);
		Assert.Equal(new Vector3(0, -0.5f, 0), F("CgOffset").rigidbody.centerOfMass);
		Assert.Equal(-92, F("felso_sor").transform.localPosition.y);
		// Pausing brings felso_sor to 0 in one frame; after resume it is back at -92 within 43
		// frames.
		Do("pause");
		host.Frames(1);
		Assert.Equal(0, F("felso_sor").transform.localPosition.y);
		Do("resume");
		host.Frames(43);
		Assert.Equal(-92, F("felso_sor").transform.localPosition.y);
		Assert.Contains("fps=[000000]60.00 FPS[-]", Do("state"));
		// 16 + 1 + 43 = 60 frames have passed since z and y were read, so the turbine turns 40
		// degrees and rotate_around 300 degrees per second; adding 360 before % 360 keeps a
		// wrapped angle positive.
		Assert.Equal(40, (turbine.eulerAngles.z - z + 360) % 360, 1);
		Assert.Equal(300, (around.eulerAngles.y - y + 360) % 360, 1);
		GameObject hide = F("overlay").transform.Find("hideDisplay").gameObject;
		hide.SetActive(true);
		moveDisplay.isGui = true;
		// Turning hideDisplay off clears moveDisplay.isGui even though it was just set to true.
		hide.SetActive(false);
		Assert.False(moveDisplay.isGui);
		// On the crate the bunny stands on its top, 0.5 above the crate's origin.
		bunny.transform.position = new Vector3(0, 0.8f, 600);
		host.Frames(1);
		Assert.Equal(0.5f, bunny.transform.position.y, 3);
	}

	[Fact]
	public void LoadingTipNeverRepeatsTheLastOne()
	{
		host = TestHost.Boot();
		randomtippek r = F("randomtippek").GetComponent<randomtippek>();
		Assert.NotEqual(0, r.veletlen);
		for (int i = 0; i < 10; i++)
		{
			int last = r.veletlen;
			// Each round waits 481 frames and then until idozito drops below 8; the new tip must
			// differ from the last one, and exactly one tip, the one at index veletlen, is active.
			host.Frames(481);
			Until(() => r.idozito < 8, 100);
			Assert.NotEqual(last, r.veletlen);
			Assert.Single(r.tippek, t => t.activeSelf);
			Assert.True(r.tippek[r.veletlen].activeSelf);
		}
	}
}
