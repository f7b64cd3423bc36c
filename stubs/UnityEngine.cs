// Stand-in for the Unity engine, the host that loads the scripts: only what they call, and the
// scene and frame loop with which the example and the tests play the engine's part.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;
using N = System.Numerics;

namespace UnityEngine {
	public class GameObject {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string name;
		public bool isStatic;
		public bool activeSelf { get; private set; } = true;
		public GameObject(string name) { this.name = name; scene.Add(this); AddComponent<Transform>(); }
		public GameObject gameObject => this;
		public Transform transform => GetComponent<Transform>();
		/// <summary>
		/// Only sets the flag: unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		// Finds active objects only, as in Unity.
		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		/// <summary>
		/// Does nothing where no script has the method, unlike Unity, which by default logs an
		/// error when a message finds no receiver.
		/// </summary>
		public void SendMessage(string method, object value = null) {
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(method, value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal int stage; // 0 before Awake, 1 before Start, 2 running
		public static void print(object message) => Console.WriteLine(message);
		public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(routine);
		// With the value, or with nothing where the method takes no parameter; logs what it throws.
		internal void Call(string method, object value = null) {
			var m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try { m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		N.Quaternion Numeric => new(x, y, z, w);
		const float Degree = MathF.PI / 180;
		// Turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.Numeric * b.Numeric);
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Numeric);
			return new(r.X, r.Y, r.Z);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
	}

	public class Rigidbody : Component { public bool isKinematic; }
	/// <summary>
	/// A flag only: trigger messages here come by hand through SendMessage, so a disabled collider
	/// still gets them, unlike Unity, where a disabled collider raises no trigger events.
	/// </summary>
	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Renderer : Component { public bool enabled = true; }
	public class AudioClip { public string name; }
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip.name);
	}
	public class WaitForSeconds(float seconds) { public float seconds = seconds; }
	public static class Time { public static float deltaTime, time; }

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new();
		public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
		public static void SetString(string key, string value) => prefs[key] = value;
		public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class Application {
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}
}

namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static List<(float at, IEnumerator routine)> waiting = new();

		// There are no scene files: loading only empties the scene.
		public static void LoadScene(int sceneBuildIndex) { GameObject.scene.Clear(); waiting.Clear(); }

		// The engine's loop for one frame: Awake on every new script of the active objects, then
		// Start, then Update; then the coroutines whose wait has run out.
		public static void RunFrame(float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			string[] steps = { "Awake", "Start", "Update" };
			for (int step = 0; step < 3; step++)
				foreach (var script in GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.stage == step).ToList()) {
					script.stage = Math.Min(step + 1, 2);
					script.Call(steps[step]);
				}
			foreach (var due in waiting.Where(w => w.at <= Time.time).ToList()) {
				waiting.Remove(due);
				Resume(due.routine);
			}
		}

		internal static void Resume(IEnumerator routine) {
			try {
				if (routine.MoveNext()) waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
			} catch (Exception e) { Console.WriteLine(e); }
		}
	}
}
