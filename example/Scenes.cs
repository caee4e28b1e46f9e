// The engine's part that Unity's scene files hold: builds each scene of the game from its own classes,
// with the values that the editor would set, and registers it with the engine stand-in.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Start after the previous scene's objects are dropped, so new
/// GameObject puts what it makes straight into the scene being built.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// AddScene overwrites by name, so calling Register again, as each test's constructor does,
	/// still leaves one builder per scene.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Intro", Intro);
		Engine.AddScene("Tutorial", Tutorial);
		Engine.AddScene("Main", MainScene);
		Engine.AddScene("End", End);
		Engine.AddScene("Credits", () => new GameObject("Credits").AddComponent<RestartGame>());
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	/// <summary>The editor's way to fill a serialized private field.</summary>
	static void Set(object target, string field, object value)
	{
		// The flags match only non-public instance fields, so a public field or a misspelt name
		// makes GetField return null and SetValue throw a NullReferenceException; the value must
		// also be assignable to the field's type, or SetValue throws an ArgumentException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static AnimationClip WarningClip()
	{
		// A new clip on each call, so the Tutorial's warning and the beach's warning never share
		// one.
		return new AnimationClip { name = "warning", length = 0.5f };
	}

	/// <summary>"Main Camera" with Fading and its full-screen overlay, black and clear.</summary>
	static void Camera()
	{
		// Alpha 0 is fully clear; Fading starts with direction -1, so the clamp holds it at 0
		// until BeginFade(1) is called.
		RawImage overlay = new GameObject("Fade Overlay").AddComponent<RawImage>();
		overlay.color = new Color(0, 0, 0, 0);
		Make("Main Camera", 0, 10, -10).AddComponent<Fading>().overlay = overlay;
	}

	static void Intro()
	{
		Camera();
		new GameObject("Intro").AddComponent<Intro>();
		Make("Orbit", 0, 5, -20).AddComponent<Orbit>();
		Make("Wave", 0, 1.3f, 45).AddComponent<WaveStatic>();
	}

	static void Tutorial()
	{
		Camera();
		new GameObject("Tutorial").AddComponent<Tutorial>();
		WarningGameController warning = new GameObject("Warning").AddComponent<WarningGameController>();
		// The Animator sits on the Warning object itself, so GameObject.Find("Warning") reaches
		// it.
		warning.warningRawImage = warning.gameObject.AddComponent<Animator>();
		warning.warning = WarningClip();
	}

	static GameObject Crab(string name, int index, float x)
	{
		// Both crabs start at y 1, z 11 with a unit box. Against a gem's unit box the reach along
		// z is 1, so crab 1 touches the coin at z 14 once it passes z 13.
		GameObject crab = Make(name, x, 1, 11);
		crab.tag = Tags.CRAB;
		crab.AddComponent<PlayerIndex>().playerIndex = index;
		crab.AddComponent<AudioSource>();
		crab.AddComponent<Collider>();
		return crab;
	}

	static GameObject Gem(string name, string tag)
	{
		// Engine.Prefab keeps the gem out of the scene, so it never updates or collides itself.
		// Only copies made by Instantiate go live, and they carry the tag, rotationSpeed 5 and the
		// collider by component copy.
		GameObject gem = Engine.Prefab(name);
		gem.tag = tag;
		gem.AddComponent<Coin>().rotationSpeed = 5;
		gem.AddComponent<Collider>();
		return gem;
	}

	/// <summary>
	/// The beach runs along z. The wave rests at sea (z 45) and washes in to z 21.2, its box then
	/// covering z 9.2 to 33.2: the crabs' start (z 11), the gem spawners (z 14 to 23) and the caves (z 28).
	/// </summary>
	static void MainScene()
	{
		// Each burst prefab is shared by both crabs.
		GameObject coinBurst = Engine.Prefab("Coin Burst"), emeraldBurst = Engine.Prefab("Emerald Burst"), diamondBurst = Engine.Prefab("Diamond Burst");
		Player1Control one = Crab("Crab 1", 1, -4).AddComponent<Player1Control>();
		one.moveSpeed = 0.1f;
		one.rotateSpeed = 3;
		one.coinExplosion = coinBurst;
		one.emeraldExplosion = emeraldBurst;
		one.diamondExplosion = diamondBurst;
		Player2Control two = Crab("Crab 2", 2, 4).AddComponent<Player2Control>();
		two.moveSpeed = 0.1f;
		two.rotateSpeed = 3;
		two.coinExplosion = coinBurst;
		two.emeraldExplosion = emeraldBurst;
		two.diamondExplosion = diamondBurst;

		for (int i = 1; i <= 2; i++)
		{
			// The caves sit in the crabs' lanes, at x -4 and 4. Against a crab's unit box the
			// reach along z is (1.5 + 1) / 2 = 1.25, so a crab touches its cave while its z lies
			// between 26.75 and 29.25.
			GameObject cave = Make("Cave " + i, i == 1 ? -4 : 4, 1, 28);
			cave.tag = Tags.CAVES;
			cave.AddComponent<Cave>();
			cave.AddComponent<Collider>().size = new Vector3(2, 2, 1.5f);
		}
		ExitCave exit = new GameObject("Cave Exit").AddComponent<ExitCave>();
		exit.crab1 = one.gameObject;
		exit.crab2 = two.gameObject;

		GameObject coin = Gem("Coin", Tags.SMALLTREASURE), emerald = Gem("Emerald", Tags.MEDIUMTREASURE), diamond = Gem("Diamond", Tags.BIGTREASURE);
		GameObject[] spawners = new GameObject[8];
		for (int i = 0; i < spawners.Length; i++)
		{
			// Spawners 1 to 4 lie in crab 1's lane (x -4) and 5 to 8 in crab 2's lane (x 4), each
			// row at z 14, 17, 20 and 23; for example, i = 5 gives "Gem Spawner 6" at (4, 1, 17).
			GemSpawner spawner = Make("Gem Spawner " + (i + 1), i < 4 ? -4 : 4, 1, 14 + 3 * (i % 4)).AddComponent<GemSpawner>();
			spawner.coinInstance = coin;
			spawner.emeraldInstance = emerald;
			spawner.diamondInstance = diamond;
			spawners[i] = spawner.gameObject;
		}
		SpawnController spawn = new GameObject("Spawn Controller").AddComponent<SpawnController>();
		spawn.gemSpawners = spawners;
		spawn.numberOfGems = 4;

		GameObject wave = Make("Wave", 0, 1.3f, 45);
		wave.tag = Tags.WAVES;
		wave.AddComponent<WaveMovement>().gemSpawnController = spawn.gameObject;
		// Along x the reach against a crab's unit box is (40 + 1) / 2 = 20.5, so the wave spans
		// both lanes at once.
		wave.AddComponent<Collider>().size = new Vector3(40, 4, 24);

		GameObject clock = new GameObject("Timer");
		clock.AddComponent<Text>();
		clock.AddComponent<AudioSource>();
		clock.AddComponent<AudioSource>();
		Timer timer = clock.AddComponent<Timer>();
		timer.warningRawImage = new GameObject("Warning").AddComponent<Animator>();
		timer.warning = WarningClip();

		string[] kinds = { "Coins", "Emeralds", "Diamonds" };
		for (int player = 1; player <= 2; player++)
			for (int type = 1; type <= 3; type++)
			{
				// One text per player and treasure type, with type running 1 to 3 as an index into
				// kinds; for example, player 2 and type 3 give "P2 Diamonds" with TreasureType 3
				// and PlayerNumber 2, both set as ints.
				GameObject hud = new GameObject("P" + player + " " + kinds[type - 1]);
				hud.AddComponent<Text>();
				ScoreDisplay display = hud.AddComponent<ScoreDisplay>();
				Set(display, "TreasureType", type);
				Set(display, "PlayerNumber", player);
			}
	}

	static void End()
	{
		ScoreCalculate score = new GameObject("Scores").AddComponent<ScoreCalculate>();
		// GetFields with no flags returns only public fields. Each field of type Text gets its own
		// object named after the field, which is how the tests find Player1_SmallCounter; other
		// fields are left unset.
		foreach (FieldInfo field in typeof(ScoreCalculate).GetFields())
			if (field.FieldType == typeof(Text))
				field.SetValue(score, new GameObject(field.Name).AddComponent<Text>());
	}
}
