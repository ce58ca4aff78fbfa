// Stand-in for the Unity Ads plugin: no network; a shown ad is logged and counts as watched.
namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) {
			Debug.Log("ads initialised for " + gameId);
			initialized = true;
		}

		public static bool isReady(string zone) {
			return initialized;
		}

		public static void Show(string zone, ShowOptions options) {
			Debug.Log("ad shown: " + zone);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
