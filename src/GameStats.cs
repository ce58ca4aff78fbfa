using UnityEngine;

/// <summary>
/// Progress and settings shared by every scene. Saved values start from PlayerPrefs; upgrade stats
/// are set by UpgradeManager.setUpgrades and are not saved here.
/// </summary>
public static class GameStats {
	public static int coinBalance = PlayerPrefs.GetInt ("coinBalance");
	public static float sfxVolume = PlayerPrefs.GetFloat ("sfxVolume", 1);
	public static float musicVolume = PlayerPrefs.GetFloat ("musicVolume", 1);
	public static bool sfxOn = PlayerPrefs.GetInt ("sfxOn", 1) == 1;
	public static bool musicOn = PlayerPrefs.GetInt ("musicOn", 1) == 1;
	// GameController reads the best stage back under this key.
	public static int maxWorld = PlayerPrefs.GetInt ("savedMaxWorld", 1);
	public static float maxHeight = PlayerPrefs.GetFloat ("maxHeight", 0.1f);
	public static int form = PlayerPrefs.GetInt ("form");
	public static bool firstPlaythrough = PlayerPrefs.GetInt ("firstPlaythrough", 1) == 1;
	public static int showedSlowmoTutorial = PlayerPrefs.GetInt ("showedSlowmoTutorial");
	public static int totalAmtEaten = PlayerPrefs.GetInt ("totalAmtEaten");
	public static int totalEatenThisForm = PlayerPrefs.GetInt ("totalEatenThisForm");
	public static int removedAds = PlayerPrefs.GetInt ("removedAds");

	public static float height;
	public static int ateThisRound;

	// Slow-motion charge drained per frame: a full charge of 4000 lasts 200 frames, about 3 s.
	public const float slowMoUseRate = 20;
	public static int regenSlowMoRate;
	public static float shrinkAmount;
	public static int bombRate;
	public static float growthRate;
	public static int maxHealth;

	public static void saveStuff () {
		PlayerPrefs.SetInt ("coinBalance", coinBalance);
		PlayerPrefs.SetFloat ("sfxVolume", sfxVolume);
		PlayerPrefs.SetFloat ("musicVolume", musicVolume);
		PlayerPrefs.SetInt ("sfxOn", sfxOn ? 1 : 0);
		PlayerPrefs.SetInt ("musicOn", musicOn ? 1 : 0);
		PlayerPrefs.SetInt ("savedMaxWorld", maxWorld);
		PlayerPrefs.SetFloat ("maxHeight", maxHeight);
		PlayerPrefs.SetInt ("form", form);
		PlayerPrefs.SetInt ("firstPlaythrough", firstPlaythrough ? 1 : 0);
		PlayerPrefs.SetInt ("showedSlowmoTutorial", showedSlowmoTutorial);
		PlayerPrefs.SetInt ("totalAmtEaten", totalAmtEaten);
		PlayerPrefs.SetInt ("totalEatenThisForm", totalEatenThisForm);
		PlayerPrefs.SetInt ("removedAds", removedAds);
		PlayerPrefs.Save ();
	}

	public static void Share () {
		string text = "My toad grew to " + maxHeight + "m! Can yours grow taller?";
		Application.OpenURL ("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString (text));
	}
}
