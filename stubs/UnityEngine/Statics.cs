// Stands in for the game engine: its static services (GUI, saved preferences, screen, input,
// application, time, random numbers, log), each doing plainly what the scripts rely on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class GUI {
		/// <summary>The buttons drawn this frame, by text or texture name, for the host to show and click.</summary>
		public static readonly List<KeyValuePair<string, Rect>> buttons = new List<KeyValuePair<string, Rect>>();

		public static bool Button(Rect position, string text) {
			return Press(position, text);
		}

		public static bool Button(Rect position, Texture image, string style) {
			return Press(position, image.name);
		}

		// The first button drawn that holds the frame's click takes it.
		static bool Press(Rect position, string label) {
			buttons.Add(new KeyValuePair<string, Rect>(label, position));
			if (Engine.click is Vector3 c && position.Contains(c)) {
				Engine.click = null;
				return true;
			}
			return false;
		}
	}

	/// <summary>Saved values, kept between launches in one plain file of key-tab-value lines.</summary>
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key) {
			string v;
			return Values.TryGetValue(key, out v) ? v : "";
		}

		public static int GetInt(string key) {
			int v;
			int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
			return v;
		}

		public static float GetFloat(string key) {
			float v;
			float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
			return v;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
			File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void DeleteAll() {
			values = new Dictionary<string, string>();
			File.Delete(path);
		}
	}

	/// <summary>The host's screen size, in pixels.</summary>
	public static class Screen {
		public static int width;
		public static int height;
		public static int sleepTimeout;
	}

	/// <summary>The host's input for the frame: the axis it holds, the device tilt, and its click.</summary>
	public static class Input {
		public static float horizontal;
		public static Vector3 acceleration;

		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? horizontal : 0;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Engine.click != null;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && Engine.click != null;
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>The named scene replaces the running one at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Time {
		public static int captureFramerate;
	}

	public static class Random {
		static System.Random random = new System.Random(0);

		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}
	}

	/// <summary>The player log is standard error.</summary>
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
}
