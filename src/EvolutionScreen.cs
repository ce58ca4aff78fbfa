/*
 * Runs the end-of-round tally. Start submits leaderboard scores and resets the on-screen counters,
 * then Update steps a timed animation through three phases. First it moves the round's eaten count
 * one at a time into the lifetime total. Then it raises the displayed height toward the round's
 * highest height. Finally it stops the meter sound, shows the continue button and saves once. The
 * public methods open the upgrade screen, trigger sharing, and grant 100 coins with a particle
 * burst.
 */
using UnityEngine;

public class EvolutionScreen : MonoBehaviour {

	/// <summary>
	/// Static, so the count carries over across screen instances.
	/// </summary>
	public static int adCounter = 0;
	public GameObject upgradeScreen;
	public GameObject evolutionBar; 
	int amountAteLastRound;
	float heightThisRound;


	public float evolutionTimeUpdate = .2f; 

	public AudioSource roll; 
	public AudioSource term; 

	public ParticleSystem coinParticles;

	// Use this for initialization
	void Start () {

		// Scores are sent before the tally runs, so ateThisRound here is still the full round
		// amount, and the total eaten adds it ahead of the tally.
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore( "ateinoneturn", GameStats.ateThisRound);
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore( "maxheight", (long)GameStats.maxHeight);
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore( "totaleaten", GameStats.totalAmtEaten + GameStats.ateThisRound);

		//set max height 
		if(GameController.mode == "Survival"){
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore( "maxheightsurvival", (long)GameStats.maxHeight);
}

		amountAteLastRound = 0;
		heightThisRound = 0;

		//destroy continue popup if it's there
		if(GameObject.Find("ContinuePopup(Clone)")){
			Destroy (GameObject.Find("ContinuePopup(Clone)"));
		}

		timer = 0;
		GameObject.Find("HeightText2").GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find("MaxHeightText").GetComponent<CanvasGroup>().alpha = 0;

		updateDisplay();
	}

	void updateDisplay(){
		print ("updating display");
		GameObject.Find("AteText").GetComponent<UnityEngine.UI.Text>().text =  "Ate: "+amountAteLastRound.ToString();
		GameObject.Find("TotalAteText").GetComponent<UnityEngine.UI.Text>().text =  "Total Ate: "+GameStats.totalAmtEaten; 

		// Rounds up to three decimals, for example 1.2341 becomes 1.235. maxHeight gets the same
		// treatment below.
		heightThisRound *= 1000; 
		heightThisRound = Mathf.Ceil(heightThisRound);
		heightThisRound /= 1000;

		GameObject.Find("HeightText2").GetComponent<UnityEngine.UI.Text>().text =  "Height: "+heightThisRound  +"m";

		// The record only rises, and it is rounded after the comparison.
		if(heightThisRound > GameStats.maxHeight){
			GameStats.maxHeight = heightThisRound;
		}

		GameStats.maxHeight *= 1000; 
		GameStats.maxHeight = Mathf.Ceil(GameStats.maxHeight);
		GameStats.maxHeight /= 1000;

		GameObject.Find("MaxHeightText").GetComponent<UnityEngine.UI.Text>().text =  "Max Height: "+GameStats.maxHeight+"m";

	}


	void testNewForm(){

	}


	public float timer;
	public bool saved = false;
	int amtAddedAlready = 0;

	bool stoppedMeterAudio = false;
	bool playedFirstTerm = false;
	// Update is called once per frame
	void Update () {
		// Forces an unpaused clock at normal speed so the deltaTime-driven tally keeps advancing.
		GameController.paused = false;
		Time.timeScale = 1;
			timer += Time.deltaTime;
		print ("\t--- evolution update --- ");
		// The interval shrinks as amtAddedAlready grows, using integer division: 0.2s for the
		// first three steps, 0.1s for the next three, then about 0.067s. Once saved is true, no
		// further steps run.
		if(!saved && timer >= evolutionTimeUpdate/(amtAddedAlready/3+1)){
					timer = 0;
			print ("Updating data");
			

			if(GameStats.ateThisRound > 0){ //eating
				

				amountAteLastRound ++;
				if(amountAteLastRound >= 100){
					SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement( "Eat100");
				}
				if(amountAteLastRound >= 200){
					SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement( "Eat200");
				}
				GameStats.totalAmtEaten ++; 
				// Each tick moves one eaten item from the round count into the lifetime total, so
				// this branch runs once per item eaten.
				GameStats.ateThisRound --; 
				if(GameStats.sfxOn){
					roll.Play();
				}
				updateDisplay();
				amtAddedAlready ++; 
				//top height - this round height
			}else if(GameController.highestHeightThisRound > heightThisRound){
				if(!playedFirstTerm){
					print ("playing first term");
					// Restarts the step count so the height phase also begins at the slow
					// interval.
					amtAddedAlready = 0; 
					playedFirstTerm = true; 
					if(GameStats.sfxOn){
					term.Play();
					}
				}
				GameObject.Find("HeightText2").GetComponent<CanvasGroup>().alpha = 1;
				GameObject.Find("MaxHeightText").GetComponent<CanvasGroup>().alpha = 1;
				// Step size depends on the eaten tally: a highest height of 10 with 4 eaten adds 2
				// per tick and reaches the top in 5 ticks. With nothing eaten, it jumps there in
				// one tick.
				heightThisRound += (GameController.highestHeightThisRound/(amountAteLastRound+1));
				if(GameStats.sfxOn){
				roll.Play();
				}
				updateDisplay();
				amtAddedAlready ++; 

			}else {
				if(!stoppedMeterAudio){
					stoppedMeterAudio = true;
					roll.Stop();
					if(GameStats.sfxOn){
					term.Play();
					}
				}

				if(GameObject.Find("ContinueBtnFull") && GameObject.Find("ContinueBtnFull").GetComponent<CanvasGroup>()){

					GameObject.Find("ContinueBtnFull").GetComponent<CanvasGroup>().alpha = 1;
				}
				// Ends the tally so the save below runs once.
				saved = true; 

				GameStats.saveStuff();
			}
		}



	}


	public void goUpgradeScreen(){
		adCounter ++;
		// The counter resets on the second call, so an interstitial ad shows on every other press.
		if(adCounter == 2){
			adCounter = 0;
			AdManager.showInterAd();
		}
		SoundManager.buttonSndPlay();
		//goto upgrade screen
		Instantiate(upgradeScreen, new Vector3(0,0,0), Quaternion.identity);
		GoogleAnalytics.Client.SendScreenHit("Continue Screen");

	}


	public void shareBtnPressed(){
		GameStats.Share();
		GoogleAnalytics.Client.SendScreenHit(" Social Share");
	}

	public void coinBonus(){
		GameStats.coinBalance += 100;
		print ("COIN BONUS!");
		coinParticles.Play();
	}
}
