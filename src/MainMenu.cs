using UnityEngine;

/// <summary>
/// The first scene: starts the menu music and starts a round in the chosen mode.
/// </summary>
public class MainMenu : MonoBehaviour {

	void Start () {
		SoundManager.startMusicMenu ();
	}

	/// <summary>
	/// "Survival" starts at stage 1; any other mode resumes at the best stage.
	/// </summary>
	public void play (string mode) {
		SoundManager.buttonSndPlay ();
		GameController.mode = mode;
		Application.LoadLevel ("Gameplay");
	}
}
