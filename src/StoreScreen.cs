/*
 * Coin store popup that rewrites the coin labels every frame and sends purchases through
 * UM_InAppPurchaseManager. A buy click registers OnPurchaseFlowFinishedAction and requests a
 * product; if the manager is not initialised, the click only starts Init and buys nothing. The
 * result handler unsubscribes, then grants ad removal or coins scaled by saleMultiplier.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreScreen : MonoBehaviour {
	public static int purchasedPackID;
	
	/// <summary>
	/// Static multiplier on granted coins, e.g. 2 on pack index 1 grants 2500 × 2 = 5000;
	/// closeStore resets it to 1.
	/// </summary>
	public static int saleMultiplier = 1;
	
	/// <summary>
	/// Indexed by pack index 0–5; getPackIndex checks against this length.
	/// </summary>
	public static int[] coinAmounts = {
		1000,
		2500,
		7500,
		17500,
		40000,
		100000};

	public static string[] prices = {
		"$0.99",
		"$1.99",
		"$4.99",
		"$9.99",
		"$19.99",
		"$49.99"
	};

	// Use this for initialization
	void Start () {
		UpdateCoinText ();
	}

	void Update () 
	{
		UpdateCoinText ();
	}

	public static void UpdateCoinText()
	{
		GameObject.Find ("ScoreCoinText").GetComponent<Text> ().text = "Coins: "+GameStats.coinBalance;
		
		//has a coin text on the upgrade screen, so register those as well
		if(GameObject.Find ("UpgradeScreenCoinText"))
			GameObject.Find ("UpgradeScreenCoinText").GetComponent<Text> ().text = "Coins: "+GameStats.coinBalance;
	}

	public static void clickToBuyAPack(int packID){
		purchasedPackID = packID;

		print ("This is where we need to charge the user");

		if (SA_Singleton<UM_InAppPurchaseManager>.instance.IsInited) {
			// Removing before adding keeps a single subscription across repeated clicks; removing
			// an absent delegate does nothing.
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			// Product ids are 1-based: packID 0 requests "coinpack1".
			SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase("coinpack"+(packID+1));
		} else {
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}

		// Runs before the purchase result arrives; coins are added later by the handler.
		GameStats.saveStuff();
		UpdateCoinText();
	}

	private static void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
	{
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
		if (result.isSuccess) {
			if (result.product.id == "removeadstoadled") {
				GameStats.removedAds = 1;
			} else {
				int packIndex = getPackIndex(result.product.id);
				// Unrecognised product ids give -1 and grant nothing.
				if (packIndex >= 0) {
					GameStats.coinBalance += coinAmounts[packIndex] * saleMultiplier;
				}
			}
			// Checked after every successful purchase, ad removal included.
			if (GameStats.coinBalance >= 10000) {
				SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement("HighCoinBalance");
			}
			Debug.Log ("Product " + result.product.id + " purchase Success");
		} else {
			Debug.Log ("Product " + result.product.id + " purchase Failed");
		}
	}

	private static int getPackIndex(string productId)
	{
		const string prefix = "coinpack";
		int packNumber;
		// "coinpack3" parses to 3 and returns index 2 (7500 coins); "coinpack7" is out of range
		// and "coinpackX" fails to parse, so both return -1.
		if (productId != null && productId.StartsWith(prefix)
			&& int.TryParse(productId.Substring(prefix.Length), out packNumber)
			&& packNumber >= 1 && packNumber <= coinAmounts.Length) {
			return packNumber - 1;
		}
		return -1;
	}

	public void closeStore()
	{
		saleMultiplier = 1;
		SoundManager.buttonSndPlay();
		Destroy (this.gameObject);
	}

	public void removeAdsPressed()
	{
		SoundManager.buttonSndPlay();

		print ("User wants to remove ads");

		if (SA_Singleton<UM_InAppPurchaseManager>.instance.IsInited) {
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase("removeadstoadled");
		} else {
			SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		}
	}
}
