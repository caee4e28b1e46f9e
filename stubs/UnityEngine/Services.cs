// Stand-in for the Unity engine: input, platform, log, resources, sound and animation. What it cannot do
// here (playing sound, drawing) it reports as a line on standard output.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Space = 32 }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13 }

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static void ResetInputAxes()
		{
			axes.Clear();
			keys.Clear();
		}

		/// <summary>Host: holds an axis at this value until it is set again.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Host: presses or releases a key.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) keys.Add(key); else keys.Remove(key);
		}
	}

	public static class Application
	{
		/// <summary>The host may set another platform.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message + ""); }
	}

	public static class Resources
	{
		/// <summary>An AudioClip named after a file Resources/path.* shipped beside the game, else null.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
				return null;
			return new AudioClip { name = name };
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null) Engine.Print("Sound " + clip.name);
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

		public void Play(string stateName) { Engine.Print("Animation " + gameObject.name + " plays " + stateName); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
