/*
 * Each test sets Config fields or Application.platform, starts a scene with Engine.Start, feeds
 * axes through Input.SetAxis or Hold, advances time with Engine.Run, then checks object positions,
 * the scene name, on-screen text or printed sound lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void OnMacOSTheCrabsReadTheirOwnAxes()
	{
		// The platform is set before Engine.Start, unlike the next test, which switches it
		// mid-scene.
		Application.platform = RuntimePlatform.OSXPlayer;
		Engine.Start("Main");
		Input.SetAxis("VerticalW", 1);
		Input.SetAxis("Horizontal", 1);
		Input.SetAxis("VerticalP2", 1);
		Engine.Run(0.6f);
		Near(new Vector3(-4, 1, 11), Find("Crab 1").transform.position);
		Near(Vector3.right, Find("Crab 1").transform.rotation * Vector3.forward);
		// Crab 2 starts at z 11 (see the next test), so 0.6 seconds at full VerticalP2 moves it 3
		// units, or 5 units per second.
		Near(new Vector3(4, 1, 14), Find("Crab 2").transform.position);
	}

	[Fact]
	public void OnAnotherPlatformCrabsStayStillAndCannotLeaveACave()
	{
		Engine.Start("Main");
		GameObject crab = Find("Crab 1");
		Hold("VerticalW", 0.5f, 7);
		// The switch comes only after Hold has walked crab 1 into a cave.
		Application.platform = RuntimePlatform.LinuxPlayer;
		foreach (string axis in new[] { "VerticalW", "Vertical", "HorizontalWP2", "VerticalWP2", "HorizontalP2", "VerticalP2" })
			Input.SetAxis(axis, 1);
		Engine.Run(0.5f);
		Assert.False(crab.activeSelf);
		Near(new Vector3(4, 1, 11), Find("Crab 2").transform.position);
		Near(Vector3.forward, Find("Crab 2").transform.rotation * Vector3.forward);
	}

	[Fact]
	public void ATakenCaveRefusesTheOtherCrab()
	{
		Engine.Start("Main");
		Hold("VerticalW", 0.5f, 7);
		Hold("HorizontalWP2", -1, 0.6f);
		Hold("VerticalWP2", 1, 1.6f);
		Hold("HorizontalWP2", 1, 0.6f);
		Hold("VerticalWP2", 0.5f, 6.6f);
		GameObject crab = Find("Crab 2");
		Assert.NotNull(crab);
		// Crab 2 is held back at z 27.5 instead of entering the cave crab 1 took.
		Near(new Vector3(-4, 1, 27.5f), crab.transform.position);
		Assert.False(Config.Player2_Hidden);
		Assert.Equal(1, Find("Cave 1").GetComponent<Cave>().GetTaken());
	}

	[Fact]
	public void AHalfPressedAxisDoesNotStartTheGame()
	{
		// A value of 0.5 on A counts as unpressed: no scene change and no fade.
		Hold("A", 0.5f, 2);
		Assert.Equal("Intro", Engine.Scene);
		Assert.Equal(0f, Find("Fade Overlay").GetComponent<RawImage>().color.a);
		Hold("A", 1, 0.02f);
		Engine.Run(1.2f);
		Assert.Equal("Tutorial", Engine.Scene);
	}

	[Theory]
	[InlineData(1, 2, "Player 2 Victory!")]
	[InlineData(3, 3, "Its a draw!")]
	public void EndScreenNamesPlayerTwoOrADraw(int player1Coins, int player2Coins, string winner)
	{
		Config.Player1_SmallTreasure = player1Coins;
		Config.Player2_SmallTreasure = player2Coins;
		Engine.Start("End");
		Engine.Run(0.02f);
		Assert.Equal(winner, TextOf("FinalWinner"));
	}

	[Fact]
	public void NoWarningsInTheLastTenSeconds()
	{
		// A 21-second timer run for 16 seconds ends 5 seconds from zero, inside the last ten
		// seconds.
		Config.Timer = 21;
		Engine.Start("Main");
		Engine.Run(16);
		Assert.Equal(0, Printed("Sound warning_seagull"));
		Assert.Equal(0, Printed("Sound Wave-Splash"));
	}
}
