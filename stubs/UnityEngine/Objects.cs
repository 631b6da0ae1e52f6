// Stands in for the game engine: its objects and components, each keeping the state that the
// scripts set and the host shows. There is no renderer, physics or sound device behind them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>A copy of the object with its children and components, an active root of the running scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject) original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.objects.Add(copy);
			foreach (MonoBehaviour b in Engine.Behaviours(copy).ToList()) {
				Engine.Send(b, "Awake");
			}
			return copy;
		}

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				Engine.destroying.Add(g);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject) target).kept = true;
		}

		/// <summary>A destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object o && this == o;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept;

		/// <summary>A new object in no scene, as a prefab is; the host adds scene objects to Engine.objects.</summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform) components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>The first object of the running scene with that name, or null.</summary>
		public static GameObject Find(string name) {
			return Engine.All().FirstOrDefault(g => g.name == name);
		}

		internal GameObject Copy() {
			GameObject copy = (GameObject) MemberwiseClone();
			copy.kept = false;
			copy.components = components.Select(c => c.Clone(copy)).ToList();
			foreach (Transform child in transform.children) {
				child.gameObject.Copy().transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		internal virtual Component Clone(GameObject owner) {
			Component c = (Component) MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	/// <summary>
	/// The object's own position, rotation and scale. Children hang under it for Find and for
	/// copies, and keep their own coordinates: the scripts move only root objects.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Quaternion stored = Quaternion.identity;
		Transform parentTransform;

		public Quaternion rotation {
			get { return stored; }
			set { stored = value.Normalized(); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Transform Find(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		/// <summary>Turns by Euler degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = Quaternion.Product(stored, Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 eulerAngles) {
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return stored.Apply(direction);
		}

		internal override Component Clone(GameObject owner) {
			Transform t = (Transform) base.Clone(owner);
			t.children = new List<Transform>();
			t.parentTransform = null;
			return t;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>The base of the scripts; the engine calls their messages by name (see Engine).</summary>
	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class Material {
		public Texture mainTexture;
	}

	/// <summary>Each renderer has its own material, so a texture set on a copy leaves the prefab as it was.</summary>
	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Clone(GameObject owner) {
			Renderer r = (Renderer) base.Clone(owner);
			r.material = new Material { mainTexture = material.mainTexture };
			return r;
		}
	}

	public enum CollisionDetectionMode {
		Discrete,
		Continuous,
		ContinuousDynamic
	}

	public class Rigidbody : Component {
		public CollisionDetectionMode collisionDetectionMode;
	}

	/// <summary>A box of the object's position plus or minus half its localScale; see Engine's trigger check.</summary>
	public class Collider : Component {
	}

	/// <summary>No sound device: the source keeps its clip and whether it plays; one-shots are listed for the host.</summary>
	public class AudioSource : Component {
		public static readonly List<AudioClip> oneShots = new List<AudioClip>();
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			oneShots.Add(clip);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}
}
