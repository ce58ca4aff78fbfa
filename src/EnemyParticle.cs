using UnityEngine;

/// <summary>
/// Short-lived shard that uses the sprite its spawning enemy put into
/// GameController.particleSprite.
/// </summary>
public class EnemyParticle : MonoBehaviour {


	private float timer;

	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer>().sprite = GameController.particleSprite;

		transform.Rotate(0,0,Random.Range(0f,360f));
		// Horizontal push from -10 to 9 and upward push from 0 to 9 (integer ranges exclude the
		// top), scaled by 30, so shards only fan sideways and up.
		gameObject.GetComponent<Rigidbody2D>().AddForce(30*new Vector2(Random.Range(-10,10),Random.Range(0,10)));

	}
	
	// Update is called once per frame
	void Update () {
	
		timer += Time.deltaTime;

		// Removed after 4 seconds whatever its position.
		if(timer > 4){
			Destroy(gameObject);
		}

	}
}
