using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The toad picture of the menus: the stage its Toad info screen displays, else the best stage.
/// In the main menu it also aims its tongue.
/// </summary>
public class MenuToad : MonoBehaviour {
	public Sprite[] toadSprites;
	public ToadInfoScreen toadInfoScreen;
	public Tongue tongue;

	void Start () {
		updateDisplay ();
	}

	public void updateDisplay () {
		int stage = GameStats.maxWorld;
		if (toadInfoScreen) {
			stage = toadInfoScreen.formDisplaying;
		}
		GetComponent<Image> ().sprite = toadSprites [stage - 1];
		if (tongue) {
			tongue.loadingScreenRotate ();
		}
	}
}
