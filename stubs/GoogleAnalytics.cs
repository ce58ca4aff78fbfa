// Stand-in for the Google Analytics plugin: hits are logged, nothing is sent.
using UnityEngine;

public class GoogleAnalytics {
	public static GoogleAnalytics Client = new GoogleAnalytics();

	public void SendScreenHit(string screenName) {
		Debug.Log("analytics screen: " + screenName);
	}

	public void SendEventHit(string category, string action, string label, int value, bool nonInteraction) {
		Debug.Log("analytics event: " + category + "/" + action + "/" + label + "=" + value);
	}
}
