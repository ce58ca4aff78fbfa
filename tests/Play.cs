// Starts the game as the player does: the engine and the game keep their state in statics, so each
// test first puts every static back to its start, with a fresh save and a seeded Random.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	public static StringWriter log, screen;

	static Dictionary<FieldInfo, object> startValues;

	static IEnumerable<Type> types() {
		foreach (Assembly a in new[] { typeof(Engine).Assembly, typeof(GameController).Assembly }) {
			foreach (Type t in a.GetTypes()) {
				if (!t.IsGenericTypeDefinition) yield return t;
			}
		}
		yield return typeof(SA_Singleton<UM_GameServiceManager>);
		yield return typeof(SA_Singleton<UM_InAppPurchaseManager>);
	}

	// Static initializers run only once a process, so the first start keeps what they set and every
	// start puts it back; containers are empty then and come back as new ones.
	static void resetStatics() {
		if (startValues == null) {
			startValues = new Dictionary<FieldInfo, object>();
			foreach (Type t in types()) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!f.IsLiteral && !f.IsInitOnly) startValues[f] = f.GetValue(null);
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> pair in startValues) {
			object value = pair.Value;
			if (value is Array array) value = array.Clone();
			else if (value is IEnumerable && !(value is string)) value = Activator.CreateInstance(value.GetType());
			pair.Key.SetValue(null, value);
		}
	}

	// saved sets progress before the main menu's first frame, as a save from an earlier run would.
	public static void Start(Action saved = null) {
		string prefs = Path.Combine(Path.GetTempPath(), "toad-test-prefs");
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		resetStatics();
		Console.SetError(log = new StringWriter());
		Console.SetOut(screen = new StringWriter());
		UnityEngine.Random.InitState(1);
		if (saved != null) saved();
		Scenes.Start();
		Run("frames 1");
	}

	// A round without the first-playthrough tutorials, unless the test asks for them.
	public static void Round(string mode = "Normal", bool tutorials = false) {
		if (!tutorials) {
			GameStats.firstPlaythrough = false;
			GameStats.showedSlowmoTutorial = 1;
		}
		Run("click MainMenu play " + mode, "frames 1");
	}

	// A creature meets the toad at 1 health: the round is lost.
	public static void Lose() {
		Toad.health = 1;
		Spawn(GameController.instance.enemy, 0.1f, 0);
	}

	// A loss, then the continue popup is declined: the tally opens.
	public static void LoseAndGiveUp() {
		Lose();
		Run("click ContinuePopup(Clone) giveUp", "frames 1");
	}

	public static void Run(params string[] commands) {
		foreach (string command in commands) Player.Run(command);
	}

	public static T Get<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return Get<Text>(name).text;
	}

	public static float Width(string name) {
		return Get<RectTransform>(name).sizeDelta.x;
	}

	public static int Count(string name) {
		return Engine.scene.FindAll(go => go.name == name).Count;
	}

	// A flyer from the round's own prefab, placed where the test wants it.
	public static GameObject Spawn(UnityEngine.Object prefab, float x, float y) {
		UnityEngine.Object copy = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, -1), Quaternion.identity);
		Run("frames 1");
		return copy as GameObject ?? ((Component)copy).gameObject;
	}

	public static void Tap(GameObject go) {
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
	}

	public static Toad Toad { get { return Toad.instance; } }
	public static AudioSource[] Music { get { return SoundManager.soundManager.musicArr; } }
}
