// The start: a console host that plays the engine's part for the game's scripts. It loads scene
// "Fisrt" on an 800 x 480 screen, draws its first frame, then reads commands from standard input
// until its end or quit:
//   click NAME  presses, in the next frame, the button drawn under that name (the start of its
//               text or of its texture's name), then runs one more frame that draws what it did
//   steer X     holds the Horizontal axis at X, from -1 to 1, and tilts the device the same way
//   run N       runs N frames
// and prints the screen after each. An optional argument names the platform, such as Android.
// The player log (Debug.Log) goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		if (args.Length > 0) {
			Application.platform = (RuntimePlatform) Enum.Parse(typeof(RuntimePlatform), args[0], true);
		}
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Command(line);
		}
	}

	public static void Start() {
		Screen.width = 800;
		Screen.height = 480;
		Scenes.Register();
		Engine.Load("Fisrt");
		Engine.Frame();
		Print();
	}

	public static void Command(string line) {
		string[] words = line.Split((char[]) null, 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float x;
		int n;
		KeyValuePair<string, Rect> button = GUI.buttons.FirstOrDefault(b => arg != "" && b.Key.StartsWith(arg, StringComparison.OrdinalIgnoreCase));
		if (verb == "click" && button.Key != null) {
			Rect r = button.Value;
			Engine.click = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			Engine.Frame();
			Engine.Frame();
		} else if (verb == "steer" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && Math.Abs(x) <= 1) {
			Input.horizontal = x;
			Input.acceleration = new Vector3(-x, 0, 0);
		} else if (verb == "run" && int.TryParse(arg, out n) && n >= 0) {
			for (int i = 0; i < n; i++) {
				Engine.Frame();
			}
		} else {
			Console.WriteLine(verb == "click" ? "No button \"" + arg + "\" on the screen." : "Unknown command: " + line);
			return;
		}
		Print();
	}

	// The scene and its other objects, the buttons drawn in the last frame, the enabled texts, the
	// music, the one-shot sounds since the last print, the saved values, and each tagged object.
	static void Print() {
		Console.WriteLine("scene " + Engine.scene + ": " + string.Join(", ", Engine.objects.Where(g => g.tag == "Untagged").Select(Name)));
		Console.WriteLine("  buttons: " + string.Join(", ", GUI.buttons.Select(b => b.Key)));
		foreach (GUIText t in Engine.All().Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.enabled)) {
			Console.WriteLine("  " + t.gameObject.name + ": " + t.text);
		}
		foreach (AudioSource a in Engine.All().Select(g => g.GetComponent<AudioSource>()).Where(a => a != null && a.clip != null)) {
			Console.WriteLine("  music: " + a.clip.name + (a.isPlaying ? " playing" : " paused"));
		}
		if (AudioSource.oneShots.Count > 0) {
			Console.WriteLine("  sounds: " + string.Join(", ", AudioSource.oneShots.Select(c => c.name)));
			AudioSource.oneShots.Clear();
		}
		Console.WriteLine("  saved: " + string.Join(", ", new[] { "totalRun", "myBestRun", "isSound", "carTrack", "TerrainTrack" }.Where(k => PlayerPrefs.GetString(k) != "").Select(k => k + " " + PlayerPrefs.GetString(k))));
		foreach (GameObject g in Engine.objects.Where(g => g.tag != "Untagged")) {
			Vector3 p = g.transform.position;
			Quaternion q = g.transform.rotation;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} at ({2:0.0}, {3:0.0}, {4:0.0}) yaw {5:0}",
				g.tag, Name(g), p.x, p.y, p.z, Math.Atan2(q.y, q.w) * 360 / Math.PI));
		}
	}

	// A car is shown with its body's texture.
	static string Name(GameObject g) {
		Transform body = g.transform.Find("carBody");
		return body == null ? g.name : g.name + " " + body.renderer.material.mainTexture.name;
	}
}
