using UnityEngine;

public class TutorialScreen : MonoBehaviour {

	public TutorialScreen nextScreen;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Shows the next screen in the chain; the last screen unpauses the game. Each screen destroys
	/// itself.
	/// </summary>
	public void goNext(){
		if (nextScreen) {
			Instantiate (nextScreen, Vector3.zero, Quaternion.identity);
		} else {
			GameController.paused = false;
		}
		Destroy (gameObject);
	}

}
