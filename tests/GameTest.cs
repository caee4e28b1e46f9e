using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Config is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the scenes that the start builds, on Windows with no input held, after Intro has reset
/// the round, and reads what the engine stand-in prints. Seed 9 lays a coin (z 14), an emerald (z 20) and a diamond (z 23) in crab 1's
/// path and a diamond (z 23) in crab 2's.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter printed = new StringWriter();

	protected GameTest()
	{
		Scenes.Register();
		Input.ResetInputAxes();
		Application.platform = RuntimePlatform.WindowsPlayer;
		UnityEngine.Random.InitState(9);
		Console.SetOut(printed);
		Engine.Start("Intro");
		Engine.Run(0.02f);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static string TextOf(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }

	protected static GameObject[] Gems()
	{
		return new[] { Tags.SMALLTREASURE, Tags.MEDIUMTREASURE, Tags.BIGTREASURE }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
	}

	/// <summary>Holds an axis for this long, then lets it go.</summary>
	protected static void Hold(string axis, float value, float seconds)
	{
		Input.SetAxis(axis, value);
		Engine.Run(seconds);
		Input.SetAxis(axis, 0);
	}

	protected int Printed(string line) { return Regex.Matches(printed.ToString(), Regex.Escape(line)).Count; }

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Math.Abs(expected.x - actual.x) < 0.01 && Math.Abs(expected.y - actual.y) < 0.01 && Math.Abs(expected.z - actual.z) < 0.01,
			"expected " + expected + ", was " + actual);
	}

	/// <summary>15 s after the scene's start, still at rest: 2 s out to (0, 1.3, 21.2), 0.5 s there, 2 s back.</summary>
	protected static void WaveCycle(GameObject wave, Vector3 rest)
	{
		Near(rest, wave.transform.position);
		Engine.Run(2.02f);
		Near(new Vector3(0, 1.3f, 21.2f), wave.transform.position);
		Engine.Run(0.4f);
		Near(new Vector3(0, 1.3f, 21.2f), wave.transform.position);
		Engine.Run(2.2f);
		Near(rest, wave.transform.position);
	}
}
