using UnityEngine;

/// <summary>
/// A thrown creature counted like an Enemy in the encyclopedia. Nothing spawns one yet.
/// </summary>
public class Bullet : MonoBehaviour {
	public int infoStartAmount;
	public int mySpriteID;

	public void die () {
		PlayerPrefs.SetInt ("eatenAmounts" + (infoStartAmount + mySpriteID), PlayerPrefs.GetInt ("eatenAmounts" + (infoStartAmount + mySpriteID)) + 1);
	}

	public void explode () {
		Destroy (gameObject);
	}
}
