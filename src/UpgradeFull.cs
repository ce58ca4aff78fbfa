/*
 * Fills one upgrade row: upgradeID 0 to 4 picks the label and the level read from UpgradeManager,
 * then the row shows the next cost or hides its button and sizes its bar. Update runs setup once,
 * on its third call, taking the manager from the "ResultsScreen(Clone)" object and reloading and
 * applying the saved levels before updateStuff.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeFull : MonoBehaviour {

	public GameObject upgradeBar;
	public GameObject upgradeButtonText;
	public GameObject upgradeBarBackground;
	public GameObject upgradeButton;
	public GameObject upgradeText;

	public int upgradeID;

	public UpgradeManager myUpgradeManager;

	bool setStuff = false;
	float timer = 0;

	void Start () {
	}

	public void updateStuff(){
		int upgradeAmount = 0;
		if (upgradeID == 0) {
			upgradeText.GetComponent<Text>().text = "Health";
			upgradeAmount = myUpgradeManager.healthCurrentUpgrade;
		} else if (upgradeID == 1) {
			upgradeText.GetComponent<Text>().text = "Slowmo";
			upgradeAmount = myUpgradeManager.slowMoRegenSpeedCurrentUpgrade;
		} else if (upgradeID == 2) {
			upgradeText.GetComponent<Text>().text = "Shrink Less";
			upgradeAmount = myUpgradeManager.maxSlowMoCurrentUpgrade;
		} else if (upgradeID == 3) {
			upgradeText.GetComponent<Text>().text = "Less Bombs";
			upgradeAmount = myUpgradeManager.lessBombsCurrentUpgrade;
		} else if (upgradeID == 4) {
			upgradeText.GetComponent<Text>().text = "Growth Speed";
			upgradeAmount = myUpgradeManager.growthSpeedCurrentUpgrade;
		}

		

		// With five costs, levels 0 to 3 show upgradeCosts[level] and level 4 hides the button; an
		// upgradeID outside 0 to 4 reads as level 0.
		if (upgradeAmount < myUpgradeManager.upgradeCosts.Length - 1) {
			upgradeButtonText.GetComponent<Text> ().text =  "" + myUpgradeManager.upgradeCosts[upgradeAmount];
		} else {
			upgradeButton.SetActive (false);
		}


		print ("Updating bar - " + upgradeAmount);
		// Width is 26 per level plus 26: level 0 gives 26, level 3 gives 104.
		upgradeBar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (26 + 26 * upgradeAmount, 12.8f);
		GameStats.saveStuff();
	}

	// Update is called once per frame
	void Update () {
		timer++;
		if (timer > 2 && !setStuff) {
			setStuff = true;
			myUpgradeManager = GameObject.Find ("ResultsScreen(Clone)").GetComponent<ResultsScreen> ().myUpgradeManager;
			myUpgradeManager.loadUpgrades ();
			myUpgradeManager.setUpgrades ();
			updateStuff ();
		}
	}
}
