using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A banner text that shows for showTime seconds, then hides.
/// </summary>
public class Notification : MonoBehaviour {
	public float showTime = 3f;
	float timer = 0;

	public void showNotification (string text) {
		GetComponent<Text> ().text = text;
		GetComponent<Text> ().enabled = true;
		timer = showTime;
	}

	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				GetComponent<Text> ().enabled = false;
			}
		}
	}
}
