using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade screen. After a loss closing it starts a new round; otherwise it closes, and
/// unpauses when the round's upgrade button opened it.
/// </summary>
public class ResultsScreen : MonoBehaviour {
	public UpgradeManager myUpgradeManager;

	void Start () {
		GameObject.Find ("UpgradeScreenCoinText").GetComponent<Text> ().text = "Coins: " + GameStats.coinBalance;
	}

	public void closeScreen () {
		SoundManager.buttonSndPlay ();
		if (GameController.lost) {
			Application.LoadLevel (Application.loadedLevelName);
		} else {
			if (GameController.madeUpgradeScreen) {
				GameController.madeUpgradeScreen = false;
				GameController.paused = false;
			}
			Destroy (gameObject);
		}
	}
}
