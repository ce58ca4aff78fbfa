/*
 * Pause-menu panel that holds game time at zero every frame while it exists and keeps the music
 * and sfx sliders in step with the volume values stored in GameStats. Slider changes are written
 * back to GameStats and applied through SoundManager or the GameController's AudioSource. Buttons
 * either open other popups by instantiating prefabs at the origin, load the main menu scene, or
 * pass requests to UM_GameServiceManager. A leaderboard request made while offline sets a flag,
 * starts a connection and subscribes OnPlayerConnected, which opens the leaderboard once and
 * unsubscribes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen : MonoBehaviour {
	public Sprite[] soundSprites;
	public Sprite[] musicSprites;
	public Image soundSprite;
	public Image musicSprite;
	public Transform storePopup;
	public Transform ratePopup;
	public Transform salesPopup;
	public Transform loadingScreen;
	public Transform upgradeScreen;
	public Transform enemyInfoScreen;
	public Transform toadInfoScreen;

	/// <summary>
	/// Static, so it is read in OnPlayerConnected after the connection finishes; true only while a
	/// leaderboard request is waiting on that connection.
	/// </summary>
	public static bool justClickedLeaderboard = false;

	// Use this for initialization
	void Start () {
		updateSoundIcons ();
	}

	public void updateSoundIcons(){
		// Both slider objects must exist in the scene, since GameObject.Find returns null for a
		// missing name.
		GameObject.Find ("MusicSlider").GetComponent<Slider> ().value = GameStats.musicVolume;
		GameObject.Find ("SfxSlider").GetComponent<Slider> ().value = GameStats.sfxVolume;

		print ("setting music slider to "+GameStats.musicVolume+" and sound to "+GameStats.sfxVolume);
	}

	public void updateMusicVolume(){
		// Stores the slider value first, because SoundManager.updateMusicVolumes recomputes every
		// track's volume from GameStats.musicVolume.
		GameStats.musicVolume = GameObject.Find ("MusicSlider").GetComponent<Slider> ().value;
		print ("updating music  to "+ GameStats.musicVolume);
		SoundManager.updateMusicVolumes ();
	}
	public void updateSfxVolume(){
		GameStats.sfxVolume = GameObject.Find ("SfxSlider").GetComponent<Slider> ().value;
		print ("updating sfx  to "+ GameStats.sfxVolume);
		// Without a GameController the new value is only stored; it is applied and sent to
		// analytics as a whole percentage, e.g. 0.75 becomes 75.
		if(GameObject.Find ("GameController"))
		{
			GameObject.Find ("GameController").GetComponent<AudioSource>().volume = GameStats.sfxVolume;
			GoogleAnalytics.Client.SendEventHit("SettingScreen","Volumer Control","sfxSlider",(int)(GameStats.sfxVolume*100),false);
		}
	}

	void Update(){
		// Setting the scale every frame overrides any other code that resumes time while the panel
		// is open; only CloseSettingsScreen restores it to 1.
		Time.timeScale = 0;
	}

	public void CloseSettingsScreen(){

		Time.timeScale = 1;
		GameController.paused = false;
		SoundManager.buttonSndPlay();
		Destroy (this.gameObject);
	}

	public void restorePurchaseClicked(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.RestorePurchases ();
	}

	public void changeMusic()
	{
		//flip value on musicOn variable
		GameStats.musicOn = !GameStats.musicOn;
		print ("music button pressed "+GameStats.musicOn);

		// Muting or unmuting takes effect at once; the new flag is then saved and the sliders
		// resynced.
		if (GameStats.musicOn) {
			SoundManager.UnMuteMusic();
		}else{
			SoundManager.MuteMusic();
		}
		GameStats.saveStuff ();
		updateSoundIcons ();
	}

	public void changeSFX()
	{
		//flip value on sfxOn variable
		GameStats.sfxOn = !GameStats.sfxOn;
		
		// Only the flag changes here; SoundManager.buttonSndPlay checks GameStats.sfxOn each time
		// it plays.
		GameStats.saveStuff ();
		updateSoundIcons ();
	}

	public void goMainMenu()
	{
		SoundManager.buttonSndPlay();
		Application.LoadLevel("MainMenu");
	}

	public void goStore()
	{
		SoundManager.buttonSndPlay();
		// Each click creates another popup instance, with no check for one already open.
		Instantiate(storePopup, new Vector3(0,0,0),Quaternion.identity);
	}

	public void showEnemyInfoScreen()
	{
		SoundManager.buttonSndPlay();
		Instantiate(enemyInfoScreen, new Vector3(0,0,0),Quaternion.identity);
	}
	
	public void showUpgrade()
	{
		SoundManager.buttonSndPlay();
		Instantiate(upgradeScreen, new Vector3(0,0,0),Quaternion.identity);
	}

	public void showLeaderboards()
	{
		if (UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
			justClickedLeaderboard = true;
			UM_GameServiceManager.Instance.Connect ();
			// OnPlayerConnected removes this handler after its first call, and OnDestroy removes
			// it if the panel closes first.
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		}else{
			UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
			justClickedLeaderboard = false;
		}
	}

	public void showAchievements()
	{
		UM_GameServiceManager.Instance.ShowAchievementsUI();
	}
	private void OnPlayerConnected() {
		Debug.Log("Player Connected");
		if(justClickedLeaderboard)
		{
			// Now connected, so this call takes the else branch, shows the UI and clears the flag.
			showLeaderboards();
		}
		
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
	}

	// A screen closed before the connect finishes takes its handler with it.
	void OnDestroy() {
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
	}

	public void showToadInfo()
	{
		// Guards against stacking a second info screen on repeated clicks; the open one is a clone.
		if (GameObject.Find ("ToadInfoScreen(Clone)")==null) {
			SoundManager.buttonSndPlay ();
			Instantiate (toadInfoScreen, new Vector3 (0, 0, 0), Quaternion.identity);
		}
	}
}
