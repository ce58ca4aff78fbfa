using UnityEngine;

public class TutorialUpgrade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Kept only on the first playthrough, and starts invisible. A removed one stops at once, as
		// its Update would otherwise still pause the round in this frame.
		if (!GameStats.firstPlaythrough) {
			Destroy (gameObject);
			enabled = false;
		} else {
			gameObject.GetComponent<CanvasGroup> ().alpha = 0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Pauses and shows the tutorial on every frame while the balance is at least 10. Nothing
		// here hides it again.
		if (GameStats.coinBalance >= 10) {
			print ("SHOWING UPGRADE TUTORIAL");
			GameController.paused = true;
			gameObject.GetComponent<CanvasGroup>().alpha = 1f;
		}
	}
}
