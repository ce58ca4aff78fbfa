using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    //........................
    //Ads
    //........................

    private static bool showedAd = false;

    public static bool justClickedWatchAdForCoins = false;
    public static int coinBonusAmount = 50;

    public int amountAds;
    public int bannerId1 = 0;

    // Use this for initialization
    void Start()
    {
        // Keeps this object alive across scene loads so ads are only initialized once.
        DontDestroyOnLoad(this.gameObject);

        ///init unity ads
        print("INIT FOR UNITY ADS");
        // Ads are only initialized on Android and iOS; other platforms skip it.
        if (Application.platform == RuntimePlatform.Android)
        {
            Advertisement.Initialize("YOUR_ANDROID_GAME_ID", false);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Advertisement.Initialize("YOUR_IOS_GAME_ID", false);
        }
    }

    //For all future, when they click watch ad button in shop, just have to set the justClickedAdForCoins to true, then a bonus will automatically be added on
    public static void showVideoAd()
    {

        ShowOptions options = new ShowOptions();
        options.resultCallback = whenUnityAdIsOver;

        // If the zone isn't ready nothing shows and the callback never runs, so
        // justClickedWatchAdForCoins is cleared here and a later ad pays no bonus.
        if (Advertisement.isReady("rewardedVideoZone"))
        {

            Advertisement.Show("rewardedVideoZone", options); //only works if everything is initialized properly
        }
        else
        {
            justClickedWatchAdForCoins = false;
        }
    }

    public static void whenUnityAdIsOver(ShowResult result)
    {
        // Only a fully watched ad rewards; skipped or failed ads give nothing.
        if (result == ShowResult.Finished)
        {
            Debug.Log("unity ads over called");
            // A finished ad can both revive the run and add coins if both apply.
            if (GameObject.Find("ContinuePopup(Clone)"))
            {
                GameObject.Find("ContinuePopup(Clone)").GetComponent<ContinueScreen>().continueGame();
            }
            if (justClickedWatchAdForCoins == true)
            {
                // Cleared before paying out so each click gives the bonus once, e.g. 100 coins
                // becomes 150.
                justClickedWatchAdForCoins = false;
                GameStats.coinBalance += coinBonusAmount;
                if (GameObject.Find("UpgradeScreenCoinText"))
                {
                    GameObject.Find("UpgradeScreenCoinText").GetComponent<Text>().text = "Coins: " + GameStats.coinBalance;
                }
            }
        }
    }

    public static void endAd()
    {
    }
    //........................
    //Ads
    //........................

    //........................
    //Banner Ad
    //........................


    public void ShowBanner()
    {

    }
    public void HideBanner()
    {
    }
    public void RemoveBannerAd()
    {
    }

    //........................
    //Banner Ad
    //........................

    //........................
    //Interstitial ad
    //........................
    public static void showInterAd()
    {
        // Interstitials use the rewarded zone, so they go through the same reward callback. None
        // shows once ads are removed.
        if (GameStats.removedAds == 1)
            return;
        showVideoAd();
    }

    public static void loadInterAd()
    {
    }
    //........................
    //Interstitial ad
    //........................
}
