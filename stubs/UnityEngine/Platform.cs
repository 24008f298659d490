// A stand-in for the Unity engine, not Unity: time, log, input (the phone), screen, application and
// PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float deltaTime { get; internal set; } = Engine.FrameLength;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.Add(message?.ToString() ?? "Null");
		public static void LogError(object message) => Engine.Log.Add("Error: " + message);
	}

	/// <summary>The phone's gyroscope: off when the game starts, and it reads identity until enabled.</summary>
	public class Gyroscope
	{
		Quaternion turned = Quaternion.identity;
		/// <summary>
		/// attitude can be set here, where Unity's Gyroscope.attitude is read-only.
		/// </summary>
		public Quaternion attitude { get => enabled ? turned : Quaternion.identity; set => turned = value; }
		public bool enabled;
	}

	public class Compass
	{
		public Vector3 rawVector;
	}

	public static class Input
	{
		public static readonly Gyroscope gyro = new Gyroscope();
		public static readonly Compass compass = new Compass();
		public static Vector3 acceleration;
		/// <summary>
		/// Only button 0 can read as held here, where Unity reports buttons 1 and 2 as well.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && Engine.mouseDown;
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.level;
		public static void LoadLevel(string name) => Engine.LoadLevel(name);
		/// <summary>
		/// Quit only raises a flag here, where Unity closes the built player.
		/// </summary>
		public static void Quit() => Engine.Quitted = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Open(string file)
		{
			path = file;
			dirty = false;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var p = line.Split('\t', 3);
				if (p.Length < 3) continue;
				values[p[0]] = p[1] == "I" ? int.Parse(p[2], CultureInfo.InvariantCulture)
					: p[1] == "F" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
			}
		}

		static bool dirty;

		static void Set(string key, object value)
		{
			values[key] = value;
			dirty = true;
		}

		/// <summary>Writes the changes of a frame to the file, at the end of the frame.</summary>
		internal static void Flush()
		{
			if (!dirty || path == null) return;
			dirty = false;
			File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "I" : v.Value is float ? "F" : "S") + "\t"
				+ Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static bool HasKey(string key) => values.ContainsKey(key);
	}
}
