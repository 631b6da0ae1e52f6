// Stands in for the game engine's host side: the running scene, the scene table that the host
// fills, the frame loop that calls the scripts' messages, the trigger check and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>The root objects of the running scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Each scene by name: it makes the scene's objects and sets their scripts' fields.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		/// <summary>Where the host clicks in the next frame, in screen pixels, y downwards.</summary>
		public static Vector3? click;
		internal static string pendingLevel;
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>Every object of the running scene, children included.</summary>
		public static IEnumerable<GameObject> All() {
			return objects.SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject g) {
			return new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));
		}

		internal static IEnumerable<MonoBehaviour> Behaviours(GameObject root) {
			return Tree(root).SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		/// <summary>Calls a message of a script by name, public or private, if it has one.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		/// <summary>Every object not kept by DontDestroyOnLoad leaves; the scene is made, then its scripts wake.</summary>
		public static void Load(string name) {
			foreach (GameObject g in objects.Where(g => !g.kept).ToList()) {
				Remove(g);
			}
			int kept = objects.Count;
			scenes[name]();
			scene = name;
			foreach (MonoBehaviour b in objects.Skip(kept).ToList().SelectMany(Behaviours).ToList()) {
				Send(b, "Awake");
			}
		}

		/// <summary>One frame: Main and Start once, the trigger check, Update, OnGUI, then destroys and a level load.</summary>
		public static void Frame() {
			List<MonoBehaviour> running = objects.SelectMany(Behaviours).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in running.Where(b => !b.started)) {
				b.started = true;
				Send(b, "Main");
				Send(b, "Start");
			}
			Triggers();
			foreach (MonoBehaviour b in running) {
				Send(b, "Update");
			}
			GUI.buttons.Clear();
			foreach (MonoBehaviour b in running) {
				Send(b, "OnGUI");
			}
			foreach (GameObject g in destroying) {
				Remove(g);
			}
			destroying.Clear();
			click = null;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Remove(GameObject g) {
			if (!objects.Remove(g) && g.transform.parent != null) {
				g.transform.parent.children.Remove(g.transform);
			}
			foreach (GameObject t in Tree(g)) {
				t.destroyed = true;
			}
		}

		// Two objects with a Collider, one of them with a Rigidbody, that start to overlap each get
		// OnTriggerEnter(other) once.
		static void Triggers() {
			List<Collider> colliders = All().Select(g => g.GetComponent<Collider>()).Where(c => !(c is null)).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i];
					Collider b = colliders[j];
					if ((a.rigidbody is null && b.rigidbody is null) || !Overlap(a.transform, b.transform)) {
						continue;
					}
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) {
						foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) {
							Send(m, "OnTriggerEnter", b);
						}
						foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) {
							Send(m, "OnTriggerEnter", a);
						}
					}
				}
			}
			touching = now;
		}

		static bool Overlap(Transform a, Transform b) {
			return Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
				&& Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y
				&& Math.Abs(a.position.z - b.position.z) * 2 < a.localScale.z + b.localScale.z;
		}
	}
}
