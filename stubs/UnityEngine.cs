// A plain stand-in for the Unity engine, not Unity: only what src/, the example and the tests call, with
// Host.Play for the player loop and Host.Touch for the contacts that physics would report.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static Quaternion identity => new(0, 0, 0, 1);
	}

	public record struct Color32(byte r, byte g, byte b, byte a);

	public enum ForceMode { Force, Impulse, VelocityChange }

	public static class Time {
		public static float deltaTime;
	}

	public class Object {
		internal bool gone;

		// False when unassigned or destroyed.
		public static implicit operator bool(Object o) => o != null && !o.gone;

		// Clones the whole object that original belongs to and returns the clone of original.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject clone = Copy(source, source.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return (original is GameObject ? clone : (Object)clone.components[source.components.IndexOf(original as Component)]) as T;
		}

		static GameObject Copy(GameObject source, string name) {
			GameObject clone = new GameObject(name);
			foreach (Component c in source.components) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = clone;
				if (k is Renderer r) r.material = new Material { color = r.material.color };
				if (k is MonoBehaviour m) m.started = false;
				clone.components.Add(k);
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, child.gameObject.name).transform.SetParent(clone.transform);
			return clone;
		}

		// Takes the object and its children out of the scene at the end of the frame.
		public static void Destroy(GameObject o) => Host.doomed.Add(o);

		public static T[] FindObjectsOfType<T>() where T : Object => Host.objects.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class GameObject : Object {
		public string name;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);
	}

	public class Transform {
		internal GameObject gameObject;
		internal List<Transform> children = new();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Kept apart from rotation here.
		public Vector3 forward = new(0, 0, 1);

		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class Rigidbody : Component {
		// One fixed physics step, Unity's default.
		const float step = 0.02f;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity += mode == ForceMode.VelocityChange ? force : force * (1 / mass * (mode == ForceMode.Impulse ? 1 : step));
	}

	public class Material {
		public Color32 color;
	}

	public class Renderer : Component {
		public Material material = new();
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.repeats.Add((this, methodName, Host.time + time, repeatRate));
	}

	// The host's part: the frame loop, and the contacts that physics would report.
	public static class Host {
		internal static List<GameObject> objects = new(), doomed = new();
		internal static List<(MonoBehaviour b, string name, float next, float rate)> repeats = new();
		internal static float time;

		// Each frame: the Starts that are due, every Update, the repeats that are due, the Destroys.
		public static void Play(int frames, float step = 1 / 60f) {
			for (int f = 0; f < frames; f++, time += step) {
				Time.deltaTime = step;
				MonoBehaviour[] live = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
				foreach (MonoBehaviour b in live.Where(b => !b.started)) {
					b.started = true;
					Call(b, "Start");
				}
				foreach (MonoBehaviour b in live) if (b) Call(b, "Update");
				for (int i = 0; i < repeats.Count; i++) {
					var (b, name, next, rate) = repeats[i];
					for (; b && next <= time; next += rate) Call(b, name);
					repeats[i] = (b, name, next, rate);
				}
				foreach (GameObject g in doomed.SelectMany(g => g.Tree())) {
					g.gone = true;
					objects.Remove(g);
					g.components.ForEach(c => c.gone = true);
				}
				doomed.Clear();
			}
		}

		// Each side's behaviours get OnCollisionEnter naming the other.
		public static void Touch(GameObject a, GameObject b) {
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (MonoBehaviour m in self.components.OfType<MonoBehaviour>()) Call(m, "OnCollisionEnter", new Collision { gameObject = other });
		}

		public static void Clear() {
			objects.Clear();
			repeats.Clear();
			time = 0;
		}

		static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, args);
	}
}
