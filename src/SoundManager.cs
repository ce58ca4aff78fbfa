using UnityEngine;

/// <summary>
/// Persistent audio owner; musicArr holds one layered track per form, and layers below the current
/// form are audible while the rest stay at zero.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioClip buttonSnd;
	public AudioSource slowMoMusic;
	public AudioSource[] musicArr;

	public static SoundManager soundManager;

	public static bool gameLoaded = false;

	void Start () 
	{
		DontDestroyOnLoad (gameObject);
	}

	void Awake()
	{
		// Static handle used by the static helpers; they throw if called before any SoundManager
		// has woken.
		soundManager = GetComponent<SoundManager>();
	}

	void Update()
	{
	}

	public static void buttonSndPlay(){
		if (GameStats.sfxOn) //sfx check - do not play sound if sfx on off check is false
		{
			GameObject.Find ("SoundManager").GetComponent<AudioSource> ().volume = 0.2f*GameStats.sfxVolume;
			GameObject.Find ("SoundManager").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonSnd);
		}
	}

	//play music for the goods
	public static void startMusicMenu()
	{
		//play music
		if (!gameLoaded) {
			gameLoaded=true;
			//make first part of array equal to current form count, for form current count to the full length of the array mute it

			for (int i = 0; i<soundManager.musicArr.Length;i++){
				// Example: form 3 plays layers 0 to 2 and silences the rest. The menu mix is 0.2
				// of the slider, gameplay 0.6.
				if(i<GameStats.form && GameStats.musicOn){
					soundManager.musicArr[i].volume = 0.2f*GameStats.musicVolume;
				}else{
					soundManager.musicArr[i].volume = 0;
				}
				
				soundManager.musicArr[i].Play();
			}
			
			soundManager.slowMoMusic.Stop();
		}
	}
	//play music for the goods
	public static void startMusicGameplay()
	{
		//play music
		if(GameStats.musicOn)
		{
			
			//make first part of array equal to current form count, for form current count to the full length of the array mute it
			for (int i = 0; i<soundManager.musicArr.Length;i++){
				if(i<GameStats.form && GameStats.musicOn){
					soundManager.musicArr[i].volume = 0.6f*GameStats.musicVolume;
				}else{
					soundManager.musicArr[i].volume = 0;
				}
			}

			updateMusicVolumes();

			//make sure to stop slow mo audio if needed
			if(!GameController.slowMoActive)
			{
				stopSlowMo ();
			}
		}
	}

	public static void MuteMusic(){

		print ("MUTING MUSIC");
		for (int i = 0; i<soundManager.musicArr.Length;i++){
			soundManager.musicArr[i].volume = 0;
		}
	}
	public static void UnMuteMusic(){
		//make first part of array equal to current form count, for form current count to the full length of the array mute it
		for (int i = 0; i<soundManager.musicArr.Length;i++){
			if(i<GameStats.form){
				// Chooses between the menu mix and the gameplay mix by scene name, so a renamed
				// menu scene would get the gameplay level.
				if(Application.loadedLevelName.Equals("MainMenu")){
					soundManager.musicArr[i].volume = 0.2f*GameStats.musicVolume;
				}else{
					soundManager.musicArr[i].volume = 0.6f*GameStats.musicVolume;
				}
			}else{
				soundManager.musicArr[i].volume = 0;
			}
		}
	}

	public static void updateMusicVolumes(){
		if (GameStats.musicOn) {
			print ("UPDATING ACTUAL MUSIC VOLUME");
			if(Application.loadedLevelName.Equals("MainMenu")){
				for (int i = 0; i<soundManager.musicArr.Length;i++){
					if(i<GameStats.form ){
						soundManager.musicArr[i].volume = 0.2f*GameStats.musicVolume;
					}else{
						soundManager.musicArr[i].volume = 0;
					}
				}
			}else{
				//b/c the player can level up mid-game, with new music being put in without updating anything, 
				//this is designed to gradually lower the new music's volume until the level is completed and a slider can be changed without worry
				if(GameStats.form>=soundManager.musicArr.Length) //if on last world, skip trying to lower the next music, since there is no world after that one
				{

				}else{
					// Fades in the next layer as the toad grows. Example: scale 0.25 and
					// winScaleSize 0.4 give 0.6*vol*0.15/0.3 = 0.3*vol. A scale below 0.1 would
					// give a negative value, which AudioSource clamps to 0.
					soundManager.musicArr[GameStats.form].volume = 0.6f*GameStats.musicVolume*(GameObject.Find ("Toad").transform.localScale.x-0.1f)/(GameController.winScaleSize-0.1f);
				
					print("this level's music volume: "+GameController.winScaleSize+" / "+GameObject.Find ("Toad").transform.localScale.x + " = "+soundManager.musicArr[GameStats.form].volume);
					GoogleAnalytics.Client.SendEventHit("SettingScreen","Volumer Control","MusicVolume",(int)(GameStats.musicVolume*100),false);
					//not needed, but for safety
					for (int i = 0; i<soundManager.musicArr.Length;i++){
						if(i<GameStats.form){
							soundManager.musicArr[i].volume = 0.6f*GameStats.musicVolume;
						}
					}
					// Caps the growing layer at full gameplay volume once the scale passes
					// winScaleSize.
					if(soundManager.musicArr[GameStats.form].volume > 0.6f*GameStats.musicVolume){
						soundManager.musicArr[GameStats.form].volume = 0.6f*GameStats.musicVolume;
					}
				}
			}
		}
	}

	public static void startSlowMo()
	{
		for (int i = 0; i<soundManager.musicArr.Length;i++){
			// Pitch is lowered on every layer, silent ones too, so all of them stay aligned in
			// slow motion.
			soundManager.musicArr[i].pitch = 0.6f;
		}
	}
	
	public static void stopSlowMo()
	{
		//make first part of array normal too
		for (int i = 0; i<soundManager.musicArr.Length;i++){
			soundManager.musicArr[i].pitch = 1f;
		}
	}

	public static void lowerSlowMo()
	{
		// Drops to the menu mix, as startMusicMenu sets it, but keeps the slow-motion pitch.
		for (int i = 0; i<soundManager.musicArr.Length;i++){
			if(i<GameStats.form && GameStats.musicOn){
				soundManager.musicArr[i].volume = 0.2f*GameStats.musicVolume;
			}else{
				soundManager.musicArr[i].volume = 0;
			}
		}
	}
}
