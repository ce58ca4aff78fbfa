// Stand-in for the mobile game-services and in-app purchase plugins (sign-in, leaderboards,
// achievements, store). No network: the game service keeps what it is given, and the store
// answers every purchase unpaid unless a test's own call sets testPaid.
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
	static T made;

	// Made on first use on an object of its own, kept across level loads.
	public static T instance {
		get {
			if (!made) {
				GameObject go = new GameObject(typeof(T).Name);
				made = go.AddComponent<T>();
				DontDestroyOnLoad(go);
			}
			return made;
		}
	}
}

public enum UM_ConnectionState { DISCONNECTED, CONNECTING, CONNECTED }

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager> {
	public static event System.Action OnPlayerConnected;
	public UM_ConnectionState ConnectionSate = UM_ConnectionState.DISCONNECTED;
	public List<string> achievements = new List<string>();
	public Dictionary<string, long> bestScores = new Dictionary<string, long>();

	public static UM_GameServiceManager Instance { get { return instance; } }

	public void Connect() {
		if (ConnectionSate == UM_ConnectionState.DISCONNECTED) ConnectionSate = UM_ConnectionState.CONNECTING;
	}

	// The service answers a connect on a later frame.
	void Update() {
		if (ConnectionSate == UM_ConnectionState.CONNECTING) {
			ConnectionSate = UM_ConnectionState.CONNECTED;
			Debug.Log("game services connected");
			if (OnPlayerConnected != null) OnPlayerConnected();
		}
	}

	public void UnlockAchievement(string id) {
		if (!achievements.Contains(id)) achievements.Add(id);
		Debug.Log("achievement unlocked: " + id);
	}

	public void SubmitScore(string board, long score) {
		long best;
		if (!bestScores.TryGetValue(board, out best) || score > best) bestScores[board] = score;
		Debug.Log("score submitted: " + board + " " + score);
	}

	public void ShowLeaderBoardsUI() {
		foreach (KeyValuePair<string, long> pair in bestScores) System.Console.WriteLine("leaderboard " + pair.Key + ": " + pair.Value);
	}

	public void ShowAchievementsUI() {
		foreach (string id in achievements) System.Console.WriteLine("achievement " + id);
	}
}

public class UM_InAppProduct {
	public string id;
}

public class UM_PurchaseResult {
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager> {
	public static event System.Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
	public bool IsInited;
	// Only a test sets this; the store never takes payment here.
	public bool testPaid;

	public void Init() {
		IsInited = true;
		Debug.Log("store initialised");
	}

	public void Purchase(string productId) {
		Debug.Log("purchase asked: " + productId + (testPaid ? " (paid by the test)" : " (unpaid)"));
		UM_PurchaseResult result = new UM_PurchaseResult { isSuccess = testPaid, product = new UM_InAppProduct { id = productId } };
		if (OnPurchaseFlowFinishedAction != null) OnPurchaseFlowFinishedAction(result);
	}

	public void RestorePurchases() {
		Debug.Log("restore purchases: nothing to restore");
	}
}
