using UnityEngine;

/// <summary>
/// Marks a flying coin; GameController.collectCoin spawns coinParticles where it was taken.
/// </summary>
public class Coin : MonoBehaviour {
	public ParticleSystem coinParticles;
}
