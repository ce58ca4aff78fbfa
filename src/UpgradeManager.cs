/*
 * Keeps the player's level in each of five stats and turns those levels into game values. Each
 * stat has a public table indexed by level: loadUpgrades reads the levels from PlayerPrefs,
 * setUpgrades copies the matching table entries into GameStats, and saveUpgrades writes the levels
 * back. buyUpgrade spends coins, raises one level, saves, reapplies and refreshes the matching
 * UpgradeFull row. resetStats zeroes levels and progress and reloads the main menu. Levels must be
 * loaded before setUpgrades so the tables are indexed with saved values.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {

	public int[] healthUpgrades;

	public int[] slowMoRegenSpeedUpgrades;
	public float[] maxSlowMoUpgrades;
	public int[] lessBombsUpgrades;
	public float[] growthSpeedUpgrades;

	public int[] upgradeCosts;
	public int healthCurrentUpgrade = 0;
	public int slowMoRegenSpeedCurrentUpgrade = 0;
	public int maxSlowMoCurrentUpgrade = 0;
	public int lessBombsCurrentUpgrade = 0;
	public int growthSpeedCurrentUpgrade = 0;

	public Transform confirmResetPopup;

	public Transform storePopup;

	// Use this for initialization
	void Start () {
		loadUpgrades ();
		setUpgrades ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void loadUpgrades(){
		// PlayerPrefs.GetInt gives 0 for a missing key, so a fresh install starts every stat at
		// level 0.
		healthCurrentUpgrade = PlayerPrefs.GetInt ("healthCurrentUpgrade");
		slowMoRegenSpeedCurrentUpgrade = PlayerPrefs.GetInt ("slowMoRegenSpeedCurrentUpgrade");
		maxSlowMoCurrentUpgrade = PlayerPrefs.GetInt ("maxSlowMoCurrentUpgrade");
		lessBombsCurrentUpgrade = PlayerPrefs.GetInt ("lessBombsCurrentUpgrade");
		growthSpeedCurrentUpgrade = PlayerPrefs.GetInt ("growthSpeedCurrentUpgrade");
	}

	public void setUpgrades(){
		// Each level indexes its table directly, so every table needs an entry for each level that
		// can be stored; health level 2 yields maxHealth = healthUpgrades[2].
		GameStats.maxHealth = healthUpgrades [healthCurrentUpgrade];
		GameStats.regenSlowMoRate = slowMoRegenSpeedUpgrades [slowMoRegenSpeedCurrentUpgrade];
		GameStats.shrinkAmount = maxSlowMoUpgrades [maxSlowMoCurrentUpgrade];
		GameStats.bombRate = lessBombsUpgrades [lessBombsCurrentUpgrade];
		GameStats.growthRate = growthSpeedUpgrades [growthSpeedCurrentUpgrade];

		print (GameStats.maxHealth + " max health " + healthCurrentUpgrade);
	}

	public void saveUpgrades(){
		print ("saving upgrades " + maxSlowMoCurrentUpgrade);
		PlayerPrefs.SetInt ("healthCurrentUpgrade", healthCurrentUpgrade);
		PlayerPrefs.SetInt ("slowMoRegenSpeedCurrentUpgrade",slowMoRegenSpeedCurrentUpgrade);
		PlayerPrefs.SetInt ("maxSlowMoCurrentUpgrade", maxSlowMoCurrentUpgrade);
		PlayerPrefs.SetInt ("lessBombsCurrentUpgrade", lessBombsCurrentUpgrade);
		PlayerPrefs.SetInt ("growthSpeedCurrentUpgrade", growthSpeedCurrentUpgrade);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// upgradeName must be one of the five names tested below; it also names the row object
	/// "&lt;name&gt;Upgrade" looked up at the end, so an unknown name buys nothing but still needs
	/// that object.
	/// </summary>
	public void buyUpgrade(string upgradeName){
		if (upgradeName == "Health") {
			// A purchase needs the level below the cap and enough coins for upgradeCosts at the
			// current level: at level 1 with a cost of 50 and 60 coins, the balance drops to 10
			// and the level becomes 2. A failed check, including a maxed stat, opens the store
			// popup instead.
			if (healthCurrentUpgrade < healthUpgrades.Length - 1 && GameStats.coinBalance >= upgradeCosts [healthCurrentUpgrade]) {
				GameStats.coinBalance -= upgradeCosts[healthCurrentUpgrade];
				if (GameObject.Find ("CoinText")) {
					GameObject.Find ("CoinText").GetComponent<Text>().text = "" + GameStats.coinBalance;
				}
				print ("BOUGHT Health!");
				healthCurrentUpgrade++;
				// During a round the Toad gains one health at once and the bombUI entry at its new
				// health value is switched on; outside a round only the stored level changes.
				if (GameObject.Find ("Toad")) {
					GameObject.Find ("Toad").GetComponent<Toad>().health++;
					GameObject.Find("GameController").GetComponent<GameController>().bombUI[GameObject.Find("Toad").GetComponent<Toad>().health].gameObject.SetActive(true);

				}


				GetComponent<AudioSource> ().volume = GameStats.sfxVolume;
				GetComponent<AudioSource> ().Play ();
			} else {
				goStore();
			}
		}
		// All five stats take their cap from the length of healthUpgrades.
		if (upgradeName == "SlowMoRegen") {
			if (slowMoRegenSpeedCurrentUpgrade < healthUpgrades.Length - 1 && GameStats.coinBalance >= upgradeCosts [slowMoRegenSpeedCurrentUpgrade]) {
				GameStats.coinBalance -= upgradeCosts[slowMoRegenSpeedCurrentUpgrade];
				print ("BOUGHT SlowMoRegen!");
				slowMoRegenSpeedCurrentUpgrade++;
				GetComponent<AudioSource> ().volume = GameStats.sfxVolume;
				GetComponent<AudioSource> ().Play ();
			} else {
				goStore();
			}
		}
		if (upgradeName == "MaxSlowMoPower") {
			if (maxSlowMoCurrentUpgrade < healthUpgrades.Length - 1 && GameStats.coinBalance >= upgradeCosts [maxSlowMoCurrentUpgrade]) {
				GameStats.coinBalance -= upgradeCosts[maxSlowMoCurrentUpgrade];
				print ("BOUGHT MaxSlowMoPower!");
				maxSlowMoCurrentUpgrade++;
				GetComponent<AudioSource> ().volume = GameStats.sfxVolume;
				GetComponent<AudioSource> ().Play ();
			} else {
				goStore();
			}
		}
		if (upgradeName == "LessBombs") {
			if (lessBombsCurrentUpgrade < healthUpgrades.Length - 1 && GameStats.coinBalance >= upgradeCosts [lessBombsCurrentUpgrade]) {
				GameStats.coinBalance -= upgradeCosts[lessBombsCurrentUpgrade];
				print ("BOUGHT LessBombs!");
				lessBombsCurrentUpgrade++;
				GetComponent<AudioSource> ().volume = GameStats.sfxVolume;
				GetComponent<AudioSource> ().Play ();
			} else {
				goStore();
			}
		}
		if (upgradeName == "GrowthSpeed") {
			if (growthSpeedCurrentUpgrade < healthUpgrades.Length - 1 && GameStats.coinBalance >= upgradeCosts [growthSpeedCurrentUpgrade]) {
				GameStats.coinBalance -= upgradeCosts[growthSpeedCurrentUpgrade];
				print ("BOUGHT GrowthSpeed!");
				growthSpeedCurrentUpgrade++;
				GetComponent<AudioSource> ().volume = GameStats.sfxVolume;
				GetComponent<AudioSource> ().Play ();
			} else {
				goStore();
			}
		}

		// Runs after every call, whether or not anything was bought.
		GameObject.Find ("UpgradeScreenCoinText").GetComponent<Text> ().text = "Coins: " + GameStats.coinBalance;

		// Levels are saved first and then applied, so GameStats reflects the new level straight
		// away.
		saveUpgrades ();
		setUpgrades ();

		GameStats.saveStuff ();
		GameObject.Find (upgradeName + "Upgrade").GetComponent<UpgradeFull> ().updateStuff ();

		// Checked on every call, so the achievement unlocks once all five levels reach the cap.
		if (growthSpeedCurrentUpgrade >= healthUpgrades.Length - 1 &&
			healthCurrentUpgrade >= healthUpgrades.Length - 1 &&
			slowMoRegenSpeedCurrentUpgrade >= healthUpgrades.Length - 1 &&
			maxSlowMoCurrentUpgrade >= healthUpgrades.Length - 1 &&
			lessBombsCurrentUpgrade >= healthUpgrades.Length - 1) {
			SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement("MaxOutAllStats");
		}
	}

	public void resetClicked(){
		SoundManager.buttonSndPlay ();
		Instantiate (confirmResetPopup, new Vector3 (0, 0, 0), Quaternion.identity);
	}

	public void resetStats(){
		healthCurrentUpgrade = 0;
		slowMoRegenSpeedCurrentUpgrade = 0;
		maxSlowMoCurrentUpgrade = 0;
		lessBombsCurrentUpgrade = 0;
		growthSpeedCurrentUpgrade = 0;

		GameStats.musicVolume = 1f;
		GameStats.sfxVolume = 1f;
		GameStats.showedSlowmoTutorial = 0;
		GameStats.form = 1;
		GameStats.maxWorld = 1;
		GameStats.maxHeight = 0.1f;
		GameStats.firstPlaythrough = true;
		GameStats.totalAmtEaten = 0;
		GameStats.totalEatenThisForm = 0;

		GameStats.coinBalance = 0;

		print ("healthCurrentUpgrade " + healthCurrentUpgrade);
		saveUpgrades ();
		setUpgrades ();
		GameStats.saveStuff ();
		// Clears the flag that watchAdForCoins sets, before the menu reloads.
		AdManager.justClickedWatchAdForCoins = false;
		Application.LoadLevel ("MainMenu");
	}

	public void goStore(){
		print ("going to the store");
		Instantiate (storePopup, new Vector3 (0, 0, 0), Quaternion.identity);
	}

	public void watchAdForCoins(){
		// The button is found by name and hidden before the flag is set and the video ad is shown.
		GameObject.Find ("WatchAdForCoinsBtnFull").SetActive(false);
		AdManager.justClickedWatchAdForCoins = true;
		AdManager.showVideoAd ();
	}
}
