using UnityEngine;

public class Explosion : MonoBehaviour {
	public Sprite bombExplodeSprite;

	public ParticleSystem[] myDeathEffects;
	// Use this for initialization
	void Start () {

		if(GameStats.sfxOn){
		GetComponent<AudioSource>().volume = 1 * GameStats.sfxVolume;
		GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame

	void Update () {
		// Each frame grows x and y by 0.05, so from scale 1 it is removed after about 10 frames.
		// This depends on frame rate, not time.
		transform.localScale += new Vector3(.05f,.05f,.5f);

		if(transform.localScale.x > 1.5f){
			Destroy(gameObject);
		}
	}
}
