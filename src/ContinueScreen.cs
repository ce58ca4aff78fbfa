using UnityEngine;

/// <summary>
/// The continue popup after the first loss of a run: a watched ad revives the toad once, giving up
/// goes to the tally. The round is held while it is open.
/// </summary>
public class ContinueScreen : MonoBehaviour {

	void Awake () {
		GameController.paused = true;
	}

	public void watchAd () {
		SoundManager.buttonSndPlay ();
		// AdManager calls continueGame when the ad has been watched.
		AdManager.showVideoAd ();
	}

	public void continueGame () {
		GameController.instance.continued = true;
		GameController.instance.toad.GetComponent<Toad> ().health = GameStats.maxHealth;
		GameObject.Find ("HealthBar").GetComponent<RectTransform> ().sizeDelta = new Vector2 (354.4f, 48);
		GameController.paused = false;
		SoundManager.startMusicGameplay ();
		Destroy (gameObject);
	}

	public void giveUp () {
		SoundManager.buttonSndPlay ();
		// The tally screen removes this popup.
		GameController.instance.reallyLose ();
	}
}
