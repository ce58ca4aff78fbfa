using UnityEngine;

/// <summary>
/// One background sprite per stage, in stage order.
/// </summary>
public class Background : MonoBehaviour {
	public Sprite[] backgrounds;
}
