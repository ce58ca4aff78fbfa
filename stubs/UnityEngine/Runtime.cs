// Stand-in for the Unity engine's runtime services: time, input, camera, logging, level loading
// and saved preferences.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Input {
		public static int touchCount;
		public static Vector3 mousePosition;
		internal static bool mouseDown;

		public static bool GetMouseButtonDown(int button) {
			// Only button 0 is ever pressed here.
			return button == 0 && mouseDown;
		}
	}

	// An orthographic camera looking down z at a portrait phone screen of pixelWidth x pixelHeight.
	public class Camera : Behaviour {
		public float orthographicSize = 10;
		public int pixelWidth = 1080, pixelHeight = 1920;

		public static Camera main {
			// Unity's Camera.main returns the first enabled camera tagged MainCamera; here tag and
			// enabled are ignored, and the first camera on an active object in scene order wins.
			get {
				foreach (GameObject go in Engine.scene) {
					Camera c = go.GetComponent<Camera>();
					if (c && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		float pixelsPerUnit { get { return pixelHeight / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixelsPerUnit + pixelWidth / 2f, (p.y - c.y) * pixelsPerUnit + pixelHeight / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - pixelWidth / 2f) / pixelsPerUnit + c.x, (p.y - pixelHeight / 2f) / pixelsPerUnit + c.y, p.z + c.z);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.Error.WriteLine(message);
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {
		/// <summary>
		/// Always Android in this stub; Unity reports the device the game runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName = "";
		// The player registers a builder for each level by name.
		public static Dictionary<string, System.Action> levelBuilders = new Dictionary<string, System.Action>();
		internal static string pendingLevel;

		// The level changes at the end of the frame.
		public static void LoadLevel(string name) {
			pendingLevel = name;
		}

		public static void OpenURL(string url) {
			System.Console.WriteLine("open " + url);
		}
	}

	// Values live in memory; Save writes them to the text file named by PLAYERPREFS_FILE, which is
	// read back on first use.
	public static class PlayerPrefs {
		static Dictionary<string, string> values;

		static string path {
			get {
				return System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".toad-game-prefs");
			}
		}

		static Dictionary<string, string> store {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							string[] pair = line.Split('\t');
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string v;
			return store.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			string v;
			return store.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			store[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) {
			store[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void DeleteAll() {
			store.Clear();
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in store) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
