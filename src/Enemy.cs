/*
 * Gives a spawned enemy a random look from the current world's tables, then handles it being eaten
 * and its delayed burst into particles. Start reads the world from GameController and picks a
 * sprite index. That index is reused to read the path, particle, hurt-sprite, sound and volume
 * tables of the same world, so those tables must line up entry for entry. die() records the kill,
 * plays the sound, swaps in the hurt sprite and starts dieTimer. Update then counts the timer up
 * and calls explode() after timeToDie seconds, which spawns particles and destroys the object.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	/// <summary>
	/// Index into the current world's per-enemy tables, chosen once in Start. explode and die reuse
	/// it, so it must be valid for every table of that world.
	/// </summary>
	public int mySpriteID;
	public int world;
	public Sprite[] myParticleSprites;
	public Transform deathParticle;

	/// <summary>
	/// Offset of this world's first enemy in the global enemy numbering. infoStartAmount+mySpriteID
	/// names the same enemy in the saved counters and in EnemyInfoSprite's name and info arrays.
	/// </summary>
	public int infoStartAmount; 


	// Use this for initialization
	void Start () {
		// Cached because die() branches on world again. Any value outside 1 to 9 falls to the last
		// branch and uses the level 10 tables.
		world = GameController.world;
		Sprite[] mySprites;
		int[] mySpritePaths;

		// The offsets follow the global numbering: world 3 starts at 8, which in EnemyInfoSprite's
		// arrays is the Dog entry.
		if (world == 1) {
			infoStartAmount = 0;
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level1Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level1EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level1EnemyParticles;
		}else if(world == 2){
			infoStartAmount = 4; 
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level2Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level2EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level2EnemyParticles;
		}else if(world == 3){
			infoStartAmount = 8; 
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level3Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level3EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level3EnemyParticles;
		}else if(world == 4){
			infoStartAmount = 11; 
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level4Sprites;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level4EnemyParticles;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level4EnemyPaths;
		}else if(world == 5){
			infoStartAmount = 14; 
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level5Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level5EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level5EnemyParticles;
		}else if(world == 6){
			infoStartAmount = 22;
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level6Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level6EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level6EnemyParticles;
		}else if(world == 7){
			infoStartAmount = 25;
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level7Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level7EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level7EnemyParticles;
		}else if(world == 8){
			infoStartAmount = 28;
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level8Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level8EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level8EnemyParticles;
		}else if(world == 9){
			infoStartAmount = 31;
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level9Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level9EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level9EnemyParticles;
		}else{
			infoStartAmount = 34; 
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level10Sprites;
			mySpritePaths = GameObject.Find("GameController").GetComponent<GameController>().level10EnemyPaths;
			myParticleSprites = GameObject.Find("GameController").GetComponent<GameController>().level10EnemyParticles;
		}

		// Integer Random.Range excludes the upper bound, so the index runs from 0 to Length-1. The
		// sprite table therefore decides how many enemy kinds the world offers.
		mySpriteID = Random.Range(0,mySprites.Length);

		print ("MySpriteID "+mySpriteID);
		gameObject.GetComponent<SpriteRenderer>().sprite = mySprites[mySpriteID];

		// The path table is indexed by the same id, so it needs at least as many entries as the
		// sprite table.
		myPathID = mySpritePaths[mySpriteID];




	}
	
	// Update is called once per frame
	void Update () {

		// dieTimer stays at -1 until die() sets it to 0, so an enemy that hasn't been eaten never
		// counts toward exploding.
		if(dieTimer >= 0){
			dieTimer += 1*Time.deltaTime;
		}

		// With timeToDie at 3, the enemy explodes on the first frame more than three seconds after
		// die().
		if(dieTimer > timeToDie){
			explode();
		}


	}

	public void explode(){
			print ("MAKING PARTICLES!");
		// EnemyParticle copies GameController.particleSprite in its Start, so this static must be
		// set before the particles below are created.
		GameController.particleSprite = myParticleSprites[mySpriteID];
		GoogleAnalytics.Client.SendScreenHit("Enemy");
		// Five copies of the same prefab spawn at the enemy's position. Each EnemyParticle then
		// gives itself a random spin and push, and removes itself after four seconds.
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		// Hides the renderer of the object named Tongue as the enemy disappears.
		GameObject.Find("Tongue").GetComponent<SpriteRenderer>().enabled = false;
		Destroy(gameObject);
	}

	/// <summary>
	/// Seconds from die() to explode(), compared against the float dieTimer in Update.
	/// </summary>
	public int timeToDie = 3; 
	public float dieTimer = -1; 
	/// <summary>
	/// Filled from the world's path table in Start; -1 until then.
	/// </summary>
	public int myPathID = -1; 
	public void die(){
		// Adds one to the saved counter for this enemy's global index. GetInt returns 0 for a key
		// never written, so the first kill stores 1. For example, world 3 with id 0 writes
		// eatenAmounts8.
		PlayerPrefs.SetInt("eatenAmounts"+(infoStartAmount+mySpriteID),(PlayerPrefs.GetInt("eatenAmounts"+(infoStartAmount+mySpriteID))+1));



		Sprite[] mySprites;
		AudioClip[] mySounds;
		float[] myVolumes;

		// Same world branching as Start, here for hurt sprites, volumes and clips. It must pick
		// the same world's tables, or mySpriteID would point at a different enemy.
		if (world == 1) {
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level1HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level1EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level1EnemySounds;
		}else if(world == 2){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level2HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level2EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level2EnemySounds;
		}else if(world == 3){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level3HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level3EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level3EnemySounds;
		}else if(world == 4){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level4HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level4EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level4EnemySounds;
		}else if(world == 5){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level5HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level5EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level5EnemySounds;
		}else if(world == 6){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level6HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level6EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level6EnemySounds;
		}else if(world == 7){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level7HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level7EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level7EnemySounds;
		}else if(world == 8){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level8HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level8EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level8EnemySounds;
		}else if(world == 9){
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level9HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level9EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level9EnemySounds;
		}else{
			mySprites = GameObject.Find("GameController").GetComponent<GameController>().level10HurtEnemies;
			myVolumes = GameObject.Find("GameController").GetComponent<GameController>().level10EnemySoundVolumes;
			mySounds = GameObject.Find("GameController").GetComponent<GameController>().level10EnemySounds;
		}


		// Sound, volume and hurt-sprite tables may be shorter than the sprite list or hold gaps, so
		// a missing entry just skips that effect (a missing volume skips the sound).
		if(mySpriteID < mySounds.Length && mySounds[mySpriteID] != null && mySpriteID < myVolumes.Length){
		// The per-enemy volume is an offset added to 1 and then scaled by the sfx setting. For
		// example, 0.5 with sfxVolume 0.8 gives 1.2.
		GameObject.Find ("GameController").GetComponent<AudioSource>().volume = (myVolumes[mySpriteID]+1)*GameStats.sfxVolume;
			// The shared AudioSource keeps its pitch between calls, so pitch is set for every
			// sound: slowed during slow motion and reset to 1 otherwise.
			if(GameController.slowMoActive){
				GameObject.Find("GameController").GetComponent<AudioSource>().pitch = GameObject.Find ("GameController").GetComponent<GameController>().slowSoundAmount;
			}else{
				GameObject.Find("GameController").GetComponent<AudioSource>().pitch = 1;
			}

		// Volume and pitch are set even when the sound itself is suppressed, after a loss or with
		// sfx off.
		if(!GameController.lost && GameStats.sfxOn){
			GameObject.Find("GameController").GetComponent<AudioSource>().PlayOneShot(mySounds[mySpriteID]);
		}
		}


		if(mySpriteID < mySprites.Length && mySprites[mySpriteID] != null){
			gameObject.GetComponent<SpriteRenderer>().sprite = mySprites[mySpriteID];
		}
		
		print("set the die timer to 0");
		// Starts the countdown that Update uses to call explode().
		dieTimer = 0;

		// World 3 enemy 0 is global index 8, the Dog entry. dogsEaten counts dogs eaten in a row,
		// and any other enemy resets it, so the achievement needs five consecutive dogs.
		if(world == 3 && mySpriteID == 0){
			GameController.dogsEaten ++;
			print ("dog count "+GameController.dogsEaten);
			if(GameController.dogsEaten >= 5){
				SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement( "Eat5Dogs");
			}
		}else{
			GameController.dogsEaten = 0;
		}

		// This method only increments the slow-motion count; the achievement unlocks once that
		// count reaches 20.
		if(GameController.slowMoActive){
			GameController.amountEatenDuringSlowMo ++;
			if(GameController.amountEatenDuringSlowMo >= 20){
				SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement( "SlowmoEating");
			}
		}
	}
}
