// Stands in for the Unity player's frame loop, its clock, screen and touch input, Resources and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Player {
		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public float due;
			public float rate;
		}

		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<GameObject> destroys = new List<GameObject>();

		// A new start: an empty scene, the clock at zero and PlayerPrefs read again from their file.
		public static void Reset() {
			GameObject.scene.Clear();
			invokes.Clear();
			destroys.Clear();
			Physics2D.contacts.Clear();
			Time.time = 0f;
			PlayerPrefs.values = null;
		}

		// One frame: each new behaviour's Start, every Update, physics, the Invokes that are due, then the destroys.
		public static void Frame() {
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				behaviour.Call("Update");
			}
			Physics2D.Step(Time.deltaTime);
			foreach (Invocation invocation in invokes.ToArray()) {
				if (invocation.target.destroyed) {
					invokes.Remove(invocation);
				}
				else if (invocation.due <= Time.time) {
					invocation.target.Call(invocation.method);
					invocation.due += invocation.rate;
					if (invocation.rate <= 0f) {
						invokes.Remove(invocation);
					}
				}
			}
			foreach (GameObject gameObject in destroys) {
				GameObject.scene.Remove(gameObject);
				gameObject.destroyed = true;
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			destroys.Clear();
			Input.touches = new Touch[0];
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
		public static float time;
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public enum TouchPhase {
		Began,
		Moved,
		Ended
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// The start sets the touches for one frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Resources {
		static Dictionary<string, GameObject> PREFABS = new Dictionary<string, GameObject>();

		// A sprite is a blank placeholder named by its path; a GameObject is the prefab registered there.
		public static T Load<T>(string path) where T : Object {
			if (typeof(T) == typeof(Sprite)) {
				return new Sprite { name = path } as T;
			}
			return PREFABS.GetValueOrDefault(path) as T;
		}

		// Takes the prefab out of the scene, as an asset.
		public static void Register(string path, GameObject prefab) {
			GameObject.scene.Remove(prefab);
			PREFABS[path] = prefab;
		}
	}

	// The values are kept in a plain file in the working folder, read at the first call and written by Save().
	public static class PlayerPrefs {
		static string FILE = "PlayerPrefs.txt";
		internal static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					foreach (string[] line in (File.Exists(FILE) ? File.ReadAllLines(FILE) : new string[0]).Select(l => l.Split('\t', 3))) {
						values[line[0]] = line[1] == "i" ? int.Parse(line[2]) : line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
					}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static void SetFloat(string key, float value) {
			Values[key] = value;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Values.GetValueOrDefault(key) is int value ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			return Values.GetValueOrDefault(key) is float value ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") {
			return Values.GetValueOrDefault(key) as string ?? defaultValue;
		}

		public static void DeleteKey(string key) {
			Values.Remove(key);
		}

		public static void DeleteAll() {
			Values.Clear();
		}

		public static void Save() {
			File.WriteAllLines(FILE, Values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", v.Value)));
		}
	}
}
