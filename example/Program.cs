// The start: does the engine's part for the game. Builds the scenes, starts at Intro (or the scene named
// as the first argument), then reads commands from standard input, one a line, until it ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Start(args.Length > 0 ? args[0] : "Intro");
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = string.Join(" ", word);
	bool number = float.TryParse(word.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
	if (word.Length == 0)
		continue;
	if (word[0] == "axis" && word.Length == 3 && number)
		Input.SetAxis(word[1], value);
	else if (command == "key space down" || command == "key space up")
		Input.SetKey(KeyCode.Space, word[2] == "down");
	else if (word[0] == "wait" && word.Length == 2 && number)
		Engine.Run(value);
	else if (command == "show")
		Show();
	else
		Console.WriteLine("Unknown command: " + line);
}

static void Show()
{
	Console.WriteLine("Scene " + Engine.Scene);
	foreach (GameObject shown in Engine.Objects)
	{
		if (!shown.activeSelf)
			continue;
		Text text = shown.GetComponent<Text>();
		RawImage overlay = shown.GetComponent<RawImage>();
		Console.WriteLine("  " + shown.name + " " + shown.transform.position
			+ (text != null ? " \"" + text.text + "\"" : "")
			+ (overlay != null ? " alpha " + overlay.color.a.ToString("F2", CultureInfo.InvariantCulture) : ""));
	}
}
