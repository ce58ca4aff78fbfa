// The headless player: it plays the engine's part. It builds the scenes, then reads one command a
// line from stdin (# starts a comment) and runs frames, taps, button clicks and slider moves.
// The game's logs go to stderr; look prints what the screen shows to stdout.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Player {

	// An optional first argument seeds the random spawns, so a session replays the same.
	public static void Main(string[] args) {
		if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
		// The engine writes PlayerPrefs to disk when the game quits.
		PlayerPrefs.Save();
	}

	public static void Run(string line) {
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0]) {
		case "frames":
			for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
			break;
		case "tap":
			Engine.Tap(number(words[1]), number(words[2]));
			break;
		case "click":
		case "slider":
			press(words);
			break;
		case "look":
			look();
			break;
		default:
			Console.Error.WriteLine("unknown command: " + line);
			break;
		}
	}

	// A button or a slider on the active object named words[1], handled in the next frame.
	static void press(string[] words) {
		GameObject target = GameObject.Find(words[1]);
		if (!target) {
			Console.Error.WriteLine("no active object named " + words[1]);
		} else if (words[0] == "slider") {
			Engine.Frame(() => target.GetComponent<Slider>().value = number(words[2]));
		} else {
			Engine.Frame(() => target.SendMessage(words[2], words.Length > 3 ? words[3] : null));
		}
	}

	static float number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Hidden: inactive, or under a CanvasGroup at alpha 0.
	static bool visible(GameObject go) {
		for (Transform t = go.transform; t; t = t.parent) {
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			if (group && group.alpha == 0) return false;
		}
		return go.activeInHierarchy;
	}

	static string format(float value) {
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}

	static void look() {
		foreach (GameObject go in Engine.scene) {
			if (!visible(go)) continue;
			Text text = go.GetComponent<Text>();
			if (text && text.enabled) Console.WriteLine("text " + go.name + ": " + text.text);
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (renderer && renderer.enabled && renderer.sprite) {
				Vector3 screen = Camera.main.WorldToScreenPoint(go.transform.position);
				Console.WriteLine("sprite " + go.name + " (" + renderer.sprite.name + ") at " + format(screen.x) + " " + format(screen.y));
			}
			Image image = go.GetComponent<Image>();
			if (image && image.sprite) {
				RectTransform rect = go.GetComponent<RectTransform>();
				Console.WriteLine("image " + go.name + " (" + image.sprite.name + ") fill " + format(image.fillAmount) + (rect ? " width " + format(rect.sizeDelta.x) : ""));
			}
			RawImage raw = go.GetComponent<RawImage>();
			if (raw && raw.texture) Console.WriteLine("image " + go.name + " (" + raw.texture.name + ")" + (raw.color.r == 0 ? " dark" : ""));
		}
	}
}
