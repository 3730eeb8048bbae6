// The level's power-ups, stats, practice coins and debug buttons (in "scene01"), and their prefabs.
using UnityEngine;

public static partial class Scenes
{
	// The bonus's effect prefabs, by its field names (powerupprefab + kind).
	static readonly string[] Effects = { "speed10", "speed25", "speed50", "distance2x", "distance3x", "distance5x", "farmingtime5", "farmingtime10", "farmingtime25", "refuell" };

	static partial void PlayObjects()
	{
		// The stats: active time and top speed; the tractor gets its distance display in practice.
		Obj("Moduls", null, typeof(activeTime), typeof(highSpeed));
		// Practice drops bombs from above the farm; one bomb and one bonus wait in the scene.
		Transform bomb = ((GameObject)Resources.Load("prefabs/powerupbomba")).transform;
		droprandompowerups drop = Obj("randompowerups", null).AddComponent<droprandompowerups>();
		drop.transform.position = new Vector3(0, 40, 0);
		drop.powerup = bomb;
		drop.idozitett = true;
		Object.Instantiate(bomb, new Vector3(-20, 30, 10), Quaternion.identity).name = "powerupbomba";
		Object.Instantiate(Resources.Load("prefabs/powerup"), new Vector3(-10, 1, 10), Quaternion.identity).name = "powerup";
		// Ten practice coins along the road (hidden in haulage with the other "practice" objects).
		for (int i = 1; i <= 10; i++)
		{
			GameObject c = Obj("Coin" + i, null, typeof(MeshRenderer), typeof(AudioSource), typeof(BoxCollider));
			c.tag = "practice";
			c.transform.position = new Vector3(10, 1, 10 * i);
			CoinScript cs = c.AddComponent<CoinScript>();
			cs.coinName = c.name;
			cs.coinValue = 100;
			cs.respawnTime = 60;
		}
		Obj("DebugButtons", null, typeof(testGui), typeof(disableadstester), typeof(replacefuelbuybutton));
	}

	static void PlayPrefabs()
	{
		// The bonus: the question mark, its background and an effect prefab per kind (a fading panel).
		GameObject b = Obj("powerup", null, typeof(BoxCollider));
		b.GetComponent<BoxCollider>().isTrigger = true;
		powerup p = b.AddComponent<powerup>();
		p.kerdojel = Obj("kerdojel", b.transform).transform;
		p.kerdojelhatter = Obj("kerdojelhatter", b.transform).transform;
		foreach (string e in Effects)
		{
			GameObject fx = Obj("powerup_" + e, null, typeof(poweruptimeout));
			fx.tag = "powerupdisplay";
			Obj("poweruppanel", fx.transform, typeof(UIPanel)).tag = "poweruppanel";
			typeof(powerup).GetField("powerupprefab" + e).SetValue(p, fx.transform);
		}
		Resources.Register("prefabs/powerup", b);
		GameObject bomb = Obj("powerupbomba", null, typeof(Rigidbody), typeof(BoxCollider));
		bomb.AddComponent<powerupbomba>().powerup = b.transform;
		Resources.Register("prefabs/powerupbomba", bomb);
		Resources.Register("prefabs/Bonus01-coin", Obj("Bonus01-coin", null));
		// The tractors' body: the part that touches bonuses and coins.
		foreach (string n in Tractors) Obj("TrBody", ((GameObject)Resources.Load("prefabs/" + n)).transform, typeof(BoxCollider)).tag = "carparts";
	}
}
