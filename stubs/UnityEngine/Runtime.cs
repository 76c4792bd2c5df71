// Stand-in for Unity's input, saved preferences, application calls, log and inspector attributes.
// The host sets the pointer and keys for each frame; preferences live in a file in the user's data
// folder, so progress survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// Set by the host before each frame, in screen pixels.
		public static Vector3 mousePosition { get; set; }
		public static bool pressed, held, released, escape;

		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;

		public static bool GetMouseButton(int button) => button == 0 && held;

		public static bool GetMouseButtonUp(int button) => button == 0 && released;

		public static bool GetKey(KeyCode key) => key == KeyCode.Escape && escape;
	}

	public static class PlayerPrefs
	{
		static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-stand-in", "playerprefs.txt");

		static Dictionary<string, int> Read() =>
			File.Exists(FilePath)
				? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
				: new Dictionary<string, int>();

		// A missing key reads as 0.
		public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> all = Read();
			all[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Player.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
