/*
 * Each test sets the game's static Config values, builds a scene with Engine.Start and drives it
 * with axes, the space key and runs of 0.02 s frames. It then checks Config, object positions,
 * texts and the lines the engine printed. Run(s) performs Round(s / 0.02) frames, and a scene load
 * asked for during a frame happens at that frame's end, so the times below add up frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game (../shared/jobs.md), in its order.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Hold is one frame and Run(1.18) adds 59 more, 1.2 s in all. By then the overlay, gaining
	/// 0.02 alpha a frame, is at 1 while Intro still runs, and the next frame's end loads Tutorial.
	/// </summary>
	[Fact]
	public void TitleScreenResetsTheRoundAndFadesIntoTheTutorial()
	{
		Config.Player2_BigTreasure = 3;
		Config.Timer = 5;
		Engine.Start("Intro");
		Hold("AW", 1, 0.02f);
		Assert.Equal(0, Config.Player2_BigTreasure);
		Assert.Equal(120f, Config.Timer);
		Engine.Run(1.18f);
		Assert.Equal(1f, Find("Fade Overlay").GetComponent<RawImage>().color.a);
		Assert.Equal("Intro", Engine.Scene);
		Engine.Run(0.02f);
		Assert.Equal("Tutorial", Engine.Scene);
	}

	[Fact]
	public void TutorialBlinksTheWarningOnceAndLeadsToTheBeach()
	{
		// Set after the base constructor's Intro frame, so the zero checked below comes from the
		// Tutorial scene.
		Config.Player1_SmallTreasure = 2;
		Engine.Start("Tutorial");
		Animator warning = Find("Warning").GetComponent<Animator>();
		Input.SetKey(KeyCode.Space, true);
		Engine.Run(0.1f);
		Input.SetKey(KeyCode.Space, false);
		Assert.Equal(0, Config.Player1_SmallTreasure);
		Assert.True(warning.GetBool("warning"));
		Engine.Run(1.5f);
		Assert.False(warning.GetBool("warning"));
		Assert.Equal(1, Printed("Warning plays New State"));
		// One frame of AW and 60 more frames are enough to reach the beach scene.
		Hold("AW", 1, 0.02f);
		Engine.Run(1.2f);
		Assert.Equal("Main", Engine.Scene);
	}

	[Fact]
	public void CrabsWalkAndTurnOnTheWindowsAxes()
	{
		Engine.Start("Main");
		Input.SetAxis("VerticalW", 1);
		Input.SetAxis("HorizontalWP2", 1);
		// 30 frames: the expected z 14 equals 11 + 30 × moveSpeed 0.1, and crab 2's forward
		// turning to +x equals 30 × rotateSpeed 3 = 90 degrees.
		Engine.Run(0.6f);
		Near(new Vector3(-4, 1, 14), Find("Crab 1").transform.position);
		Near(new Vector3(4, 1, 11), Find("Crab 2").transform.position);
		Near(Vector3.right, Find("Crab 2").transform.rotation * Vector3.forward);
	}

	[Fact]
	public void CrabsPickUpTreasureWithItsSoundAndBurst()
	{
		Engine.Start("Main");
		Input.SetAxis("VerticalW", 1);
		Input.SetAxis("VerticalWP2", 1);
		Engine.Run(0.6f);
		// Crab 1 reaches its coin at z 14 once it passes z 13, while crab 2's only gem, a diamond
		// at z 23, is still ahead of it.
		Assert.Equal("Coin Burst(Clone)", Assert.Single(Engine.Objects, o => o.name.Contains("Burst")).name);
		Engine.Run(2);
		Input.ResetInputAxes();
		Assert.Empty(Gems());
		Assert.Equal(new[] { 1, 1, 1, 0, 0, 1 }, new[] { Config.Player1_SmallTreasure, Config.Player1_MediumTreasure, Config.Player1_BigTreasure,
			Config.Player2_SmallTreasure, Config.Player2_MediumTreasure, Config.Player2_BigTreasure });
		Assert.Equal("x 1", TextOf("P1 Emeralds"));
		Assert.Equal("x 0", TextOf("P2 Coins"));
		Assert.Equal("x 1", TextOf("P2 Diamonds"));
		// Both crabs took a diamond, which gives two BigTreasure sounds and two diamond bursts.
		Assert.Equal(new[] { 1, 1, 2 }, new[] { Printed("Sound SmallTreasure"), Printed("Sound MediumTreasure"), Printed("Sound BigTreasure") });
		string[] bursts = Engine.Objects.Select(o => o.name).Where(n => n.Contains("Burst")).OrderBy(n => n).ToArray();
		Assert.Equal(new[] { "Diamond Burst(Clone)", "Diamond Burst(Clone)", "Emerald Burst(Clone)" }, bursts);
		Engine.Run(2);
		Assert.DoesNotContain(Engine.Objects, o => o.name.Contains("Burst"));
	}

	[Fact]
	public void WaveHalvesTheLootOfTheCrabsItHits()
	{
		Engine.Start("Main");
		Config.Player1_SmallTreasure = 5;
		Config.Player1_MediumTreasure = 1;
		Config.Player1_BigTreasure = 3;
		Config.Player2_SmallTreasure = 4;
		Config.Player2_BigTreasure = 1;
		// The wave rests for 15 s and reaches the crabs at z 11 before 17.5 s. Each count is
		// halved and rounded down: 5, 1, 3 become 2, 0, 1, and 4, 0, 1 become 2, 0, 0.
		Engine.Run(17.5f);
		Assert.Equal(new[] { 2, 0, 1, 2, 0, 0 }, new[] { Config.Player1_SmallTreasure, Config.Player1_MediumTreasure, Config.Player1_BigTreasure,
			Config.Player2_SmallTreasure, Config.Player2_MediumTreasure, Config.Player2_BigTreasure });
		// One burst for each type a crab held before the hit: crab 1 held all three types, crab 2
		// only coins and diamonds.
		Assert.Equal(new[] { "Coin Burst(Clone)", "Diamond Burst(Clone)", "Emerald Burst(Clone)" }, BurstsAt(-4));
		Assert.Equal(new[] { "Coin Burst(Clone)", "Diamond Burst(Clone)" }, BurstsAt(4));
	}

	static string[] BurstsAt(float x)
	{
		// Exact comparison works because the crabs never leave x -4 and 4, and the bursts take
		// their x.
		return Engine.Objects.Where(o => o.name.Contains("Burst") && o.transform.position.x == x).Select(o => o.name).OrderBy(n => n).ToArray();
	}

	[Fact]
	public void WaveWashesTheGemsAwayAndNewOnesSpawn()
	{
		Engine.Start("Main");
		GameObject wave = Find("Wave");
		// The gems appear during the first frame, so they are read after it.
		Engine.Run(0.02f);
		GameObject[] first = Gems();
		Engine.Run(14.98f);
		WaveCycle(wave, new Vector3(0, 1.3f, 45));
		GameObject[] next = Gems();
		Assert.Equal(4, next.Length);
		Assert.Empty(first.Intersect(next));
		Assert.DoesNotContain(Engine.Objects, first.Contains);
		// At about 30.1 s the wave has left z 45 again.
		Engine.Run(10.5f);
		Assert.True(wave.transform.position.z < 45);
	}

	[Fact]
	public void SpawnersMakeWeightedGemsAtDistinctSpots()
	{
		Engine.Start("Main");
		Engine.Run(0.02f);
		GameObject[] gems = Gems();
		Assert.Equal(4, gems.Length);
		// Four gems on four distinct parents means no spawner got two.
		Assert.Equal(4, gems.Select(g => g.transform.parent).Distinct().Count());
		foreach (GameObject gem in gems)
			Near(gem.transform.parent.position, gem.transform.position);
		GemSpawner spawner = Find("Gem Spawner 2").GetComponent<GemSpawner>();
		// The ranges centre on 500, 300 and 200 out of 1000, so the weights are one half, three
		// tenths and one fifth.
		for (int i = 0; i < 1000; i++)
			spawner.spawn();
		GameObject[] made = Gems().Where(g => g.transform.parent == spawner.transform).ToArray();
		Assert.InRange(made.Count(g => g.CompareTag(Tags.SMALLTREASURE)), 450, 550);
		Assert.InRange(made.Count(g => g.CompareTag(Tags.MEDIUMTREASURE)), 250, 350);
		Assert.InRange(made.Count(g => g.CompareTag(Tags.BIGTREASURE)), 160, 240);
	}

	[Fact]
	public void CoinsSpinAboutXAndOtherGemsAboutY()
	{
		Engine.Start("Main");
		// Gems made in the first frame turn from the next: 6 turns of 5 degrees.
		Engine.Run(0.14f);
		Assert.Equal(3, Gems().Select(g => g.tag).Distinct().Count());
		// Six turns of 5 degrees make 30. About x, up becomes (0, cos 30°, sin 30°) = (0, 0.866,
		// 0.5); about y, forward becomes (sin 30°, 0, cos 30°) = (0.5, 0, 0.866).
		foreach (GameObject gem in Gems())
			if (gem.CompareTag(Tags.SMALLTREASURE))
				Near(new Vector3(0, 0.866f, 0.5f), gem.transform.rotation * Vector3.up);
			else
				Near(new Vector3(0.5f, 0, 0.866f), gem.transform.rotation * Vector3.forward);
	}

	[Fact]
	public void HiddenCrabKeepsItsLootAndComesOutForward()
	{
		Engine.Start("Main");
		GameObject crab = Find("Crab 1");
		Cave cave = Find("Cave 1").GetComponent<Cave>();
		// At half the axis for 7 s, crab 1 walks into its cave, whose box it touches once its z
		// passes 26.75.
		Hold("VerticalW", 0.5f, 7);
		Assert.False(crab.activeSelf);
		Assert.True(Config.Player1_Hidden);
		Assert.Equal(1, cave.GetTaken());
		Config.Player1_SmallTreasure = 4;
		Vector3 hiddenAt = crab.transform.position;
		// This brings the time to 20 s, past the wave's pass from 15 to 19.5 s. The engine leaves
		// inactive objects out of trigger checks, so the hidden crab is never hit.
		Engine.Run(13);
		Assert.Equal(4, Config.Player1_SmallTreasure);
		Hold("VerticalW", 1, 0.02f);
		Assert.True(crab.activeSelf);
		Assert.False(Config.Player1_Hidden);
		Assert.Equal(0, cave.GetTaken());
		Near(hiddenAt + Vector3.forward * 3, crab.transform.position);
	}

	[Fact]
	public void TimerCountsDownWarnsBeforeWavesAndEndsTheRound()
	{
		Config.Timer = 75.42f;
		Engine.Start("Main");
		Engine.Run(0.02f);
		// 75.42 less one frame is 75.40 s, shown as minutes and whole seconds, 01:15.
		Assert.Equal("01:15", TextOf("Timer"));
		Engine.Run(11.96f);
		Assert.Equal(0, Printed("Sound warning_seagull"));
		// The seagull warning sounds between 11.98 and 12.02 s, and the splash follows within the
		// next second.
		Engine.Run(0.04f);
		Assert.Equal(1, Printed("Sound warning_seagull"));
		Assert.True(Find("Warning").GetComponent<Animator>().GetBool("warning"));
		Assert.Equal(0, Printed("Sound Wave-Splash"));
		Engine.Run(1);
		Assert.Equal(1, Printed("Sound Wave-Splash"));
		// A timer at 0.01 s runs out in one frame, and that frame's end loads End.
		Config.Timer = 0.01f;
		Engine.Run(0.02f);
		Assert.Equal("End", Engine.Scene);
	}

	[Fact]
	public void EndScreenScoresTheLootAndNamesTheWinner()
	{
		Config.Player1_SmallTreasure = 2;
		Config.Player1_MediumTreasure = 1;
		Config.Player1_BigTreasure = 1;
		Config.Player2_SmallTreasure = 1;
		Config.Player2_MediumTreasure = 1;
		Config.Player2_BigTreasure = 1;
		Engine.Start("End");
		Engine.Run(0.02f);
		// These texts fix the values at 50 a coin, 100 an emerald and 200 a diamond. Player 1 has
		// 2 × 50 + 100 + 200 = 400 and player 2 has 50 + 100 + 200 = 350.
		Assert.Equal("x 2", TextOf("Player1_SmallCounter"));
		Assert.Equal("= 100", TextOf("Player1_SmallScore"));
		Assert.Equal("= 100", TextOf("Player2_MediumScore"));
		Assert.Equal("= 200", TextOf("Player2_BigScore"));
		Assert.Equal("Total = 400", TextOf("Player1_FinalScore"));
		Assert.Equal("Total = 350", TextOf("Player2_FinalScore"));
		Assert.Equal("Player 1 Victory!", TextOf("FinalWinner"));
		// End gives way to Credits between 9.92 and 10.12 s.
		Engine.Run(9.9f);
		Assert.Equal("End", Engine.Scene);
		Engine.Run(0.2f);
		Assert.Equal("Credits", Engine.Scene);
	}

	[Fact]
	public void CreditsLeadBackToANewRound()
	{
		Config.Player1_SmallTreasure = 3;
		Engine.Start("Credits");
		Engine.Run(9.9f);
		Assert.Equal("Credits", Engine.Scene);
		// Credits also lasts about 10 s, and once Intro runs the loot is back at 0.
		Engine.Run(0.2f);
		Assert.Equal("Intro", Engine.Scene);
		Assert.Equal(0, Config.Player1_SmallTreasure);
	}

	[Fact]
	public void OrbitCirclesTheOrigin()
	{
		Engine.Start("Intro");
		Engine.Run(1);
		// A 10 degree turn of (0, 5, -20) about the y axis through the origin gives x = -20 sin
		// 10° = -3.473 and z = -20 cos 10° = -19.696.
		Near(new Vector3(-3.473f, 5, -19.696f), Find("Orbit").transform.position);
	}

	[Fact]
	public void StaticWaveComesInAndGoesBack()
	{
		Engine.Start("Intro");
		// Intro's wave keeps the same 15 s rest and cycle as the beach's wave.
		Engine.Run(15);
		WaveCycle(Find("Wave"), new Vector3(0, 1.3f, 45));
	}
}
