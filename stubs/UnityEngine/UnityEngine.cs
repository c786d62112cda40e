// A plain stand-in for the Unity engine, which can't be had here: only the members that the game's
// scripts, the start and the tests call. Engine.Step() plays one frame; Input.Click is the host's click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
#pragma warning disable CS0660, CS0661
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator == (Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}

		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public class Object {
		/// <summary>
		/// In Unity a destroyed object also tests false; this stub only checks for null.
		/// </summary>
		public static implicit operator bool (Object o) => !ReferenceEquals(o, null);
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public static GameObject Find (string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// With no receiver for the method, this stub does nothing at all, whereas Unity logs an
		/// error by default.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				c.Call(methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T>();

		// Calls the method of that name, public or not.
		internal object Call (string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;

		public Transform FindChild (string name) {
			GameObject child = Engine.objects.Find(o => o.transform.parent == this && o.name == name);
			return child ? child.transform : null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) => new Coroutine(routine);

		public Coroutine StartCoroutine (string methodName) => StartCoroutine((IEnumerator)Call(methodName));
	}

	public class Coroutine {
		IEnumerator routine;
		float until;
		internal bool done;

		internal Coroutine (IEnumerator routine) {
			this.routine = routine;
			Engine.routines.Add(this);
			Next();
		}

		internal void Step () {
			if (Time.time >= until && !(routine.Current is Coroutine c && !c.done)) {
				Next();
			}
		}

		void Next () {
			done = !routine.MoveNext();
			if (done) {
				// A routine that yielded this one goes on in the same frame.
				Engine.routines.Remove(this);
				foreach (Coroutine c in Engine.routines.ToArray()) {
					if (c.routine.Current == this) {
						c.Next();
					}
				}
			} else if (routine.Current is WaitForSeconds w) {
				until = Time.time + w.seconds;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collider : Behaviour {
		public bool isTrigger;
		/// <summary>
		/// Unity's Collider is abstract and has no size; in this stub every collider acts as an
		/// axis-aligned box of this size.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position, s = (size + other.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		internal bool Crosses (Vector3 a, Vector3 b) {
			float t0 = 0, t1 = 1;
			Vector3 c = transform.position;
			return Slab(a.x, b.x, c.x, size.x / 2, ref t0, ref t1) && Slab(a.y, b.y, c.y, size.y / 2, ref t0, ref t1)
				&& Slab(a.z, b.z, c.z, size.z / 2, ref t0, ref t1);
		}

		// Narrows [t0, t1], the part of the segment inside the box, to one axis's slab.
		static bool Slab (float a, float b, float centre, float half, ref float t0, ref float t1) {
			if (a == b) {
				return Math.Abs(a - centre) < half;
			}
			float u = (centre - half - a) / (b - a), v = (centre + half - a) / (b - a);
			t0 = Math.Max(t0, Math.Min(u, v));
			t1 = Math.Min(t1, Math.Max(u, v));
			return t0 < t1;
		}
	}

	public class Renderer : Behaviour {}

	public class Animation : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		/// <summary>
		/// This plays no sound and keeps no playing state, unlike Unity's AudioSource.
		/// </summary>
		public void Play () {}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public static class Physics {
		public static bool Linecast (Vector3 start, Vector3 end, int layerMask) {
			return Engine.Colliders().Any(c => (layerMask >> c.gameObject.layer & 1) != 0 && c.Crosses(start, end));
		}
	}

	// Looks straight down on the floor: screen x, y are world x, z.
	public class Camera {
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint (Vector3 position) => new Vector3(position.x, 0, position.y);
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		internal static int frame;
		/// <summary>
		/// Here every frame lasts exactly 0.02 seconds, whereas Unity's deltaTime varies from frame
		/// to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time => frame * deltaTime;
	}

	public static class Input {
		internal static bool down;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int button) => down && button == 0;

		// A left click on screen x, y, seen in the next frame.
		public static void Click (float x, float y) {
			down = true;
			mousePosition = new Vector3(x, y, 0);
		}
	}

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Colliders () {
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		// One frame: Start or Update, trigger messages, then coroutines.
		public static void Step () {
			foreach (MonoBehaviour s in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>())) {
				if (s.enabled && s.gameObject.activeSelf) {
					s.Call(s.started ? "Update" : "Start");
					s.started = true;
				}
			}
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> was = touching;
			touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j])) {
						touching.Add((all[i], all[j]));
					}
				}
			}
			foreach ((Collider a, Collider b) in touching.ToArray()) {
				Touch(a, b, was.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach ((Collider a, Collider b) in was.Where(p => !touching.Contains(p))) {
				Touch(a, b, "OnTriggerExit");
			}
			foreach (Coroutine c in routines.ToArray()) {
				if (routines.Contains(c)) {
					c.Step();
				}
			}
			Input.down = false;
			Time.frame++;
		}

		static void Touch (Collider a, Collider b, string message) {
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Toggle : Component {
		public bool interactable = true;
	}

	public class CanvasGroup : Component {}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		static int active;

		public static Scene GetActiveScene () => new Scene { buildIndex = active };

		// Ends every object of the scene before, as Unity does.
		public static void LoadScene (int sceneBuildIndex) {
			// Unity loads the new scene in the next frame; this stub drops every object at once,
			// during the call.
			Engine.objects.Clear();
			Engine.routines.Clear();
			Engine.touching.Clear();
			active = sceneBuildIndex;
		}
	}
}
