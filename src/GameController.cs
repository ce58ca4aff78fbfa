/*
 * Runs one round of play. Start resets the shared static state and picks the starting stage.
 * Update spawns objects on a timer, runs the shrink transition between stages, and drains or
 * refills slow-motion power. stuffToDoWhenEat grows the toad after each catch, updateHeightUI
 * turns that scale into a shown height, and growToad advances the stage once the scale reaches
 * winScaleSize, setting shrinking so that Update scales things back down. Update sets
 * Time.timeScale from the static paused flag every frame, so a pause set by any caller freezes
 * play on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

	/// <summary>
	/// Start assigns the most recently started controller here, giving static access to it.
	/// </summary>
	public static GameController instance;

	/// <summary>
	/// Base seconds between spawns. Update divides it by (world / 3) + 1 using integer division,
	/// and then by slowMoTimeChange. Worlds 1 to 2 spawn every 1 s, worlds 3 to 5 every 0.5 s and
	/// world 6 about every 0.33 s, and slow motion doubles each interval.
	/// </summary>
	float timeBetweenEnemies = 1f;
	float time;

	/// <summary>
	/// Percent chance per spawn of a bomb, copied from GameStats.bombRate in Start; makeNewEnemy
	/// adds world to it.
	/// </summary>
	int chanceBomb;
	/// <summary>
	/// Percent chance of a coin when no bomb is picked. makeNewEnemy subtracts world, so once world
	/// reaches coinChance no coins appear.
	/// </summary>
	public int coinChance;

	/// <summary>
	/// True while the stage-change shrink runs. growToad sets it and Update clears it once the toad
	/// and background reach their minimum scales; no spawning happens meanwhile.
	/// </summary>
	bool shrinking = false;

	public static Sprite particleSprite;

	public Sprite[] level1Sprites;
	public Sprite[] level2Sprites;
	public Sprite[] level3Sprites;
	public Sprite[] level4Sprites;
	public Sprite[] level5Sprites;
	public Sprite[] level6Sprites;
	public Sprite[] level7Sprites;
	public Sprite[] level8Sprites;
	public Sprite[] level9Sprites;
	public Sprite[] level10Sprites;
	public Sprite[] level1HurtEnemies;
	public Sprite[] level2HurtEnemies;
	public Sprite[] level3HurtEnemies;
	public Sprite[] level4HurtEnemies;
	public Sprite[] level5HurtEnemies;
	public Sprite[] level6HurtEnemies;
	public Sprite[] level7HurtEnemies;
	public Sprite[] level8HurtEnemies;
	public Sprite[] level9HurtEnemies;
	public Sprite[] level10HurtEnemies;

	public Sprite[] level1EnemyParticles;
	public Sprite[] level2EnemyParticles;
	public Sprite[] level3EnemyParticles;
	public Sprite[] level4EnemyParticles;
	public Sprite[] level5EnemyParticles;
	public Sprite[] level6EnemyParticles;
	public Sprite[] level7EnemyParticles;
	public Sprite[] level8EnemyParticles;
	public Sprite[] level9EnemyParticles;
	public Sprite[] level10EnemyParticles;

	public AudioClip[] level1EnemySounds;
	public AudioClip[] level2EnemySounds;
	public AudioClip[] level3EnemySounds;
	public AudioClip[] level4EnemySounds;
	public AudioClip[] level5EnemySounds;
	public AudioClip[] level6EnemySounds;
	public AudioClip[] level7EnemySounds;
	public AudioClip[] level8EnemySounds;
	public AudioClip[] level9EnemySounds;
	public AudioClip[] level10EnemySounds;

	public static bool ToungueEnable;

	public static int dogsEaten = 0;

	public static bool madeUpgradeScreen;

	public int[] level1EnemyPaths;
	public int[] level2EnemyPaths;
	public int[] level3EnemyPaths;
	public int[] level4EnemyPaths;
	public int[] level5EnemyPaths;
	public int[] level6EnemyPaths;
	public int[] level7EnemyPaths;
	public int[] level8EnemyPaths;
	public int[] level9EnemyPaths;
	public int[] level10EnemyPaths;

	public float[] level1EnemySoundVolumes;
	public float[] level2EnemySoundVolumes;
	public float[] level3EnemySoundVolumes;
	public float[] level4EnemySoundVolumes;
	public float[] level5EnemySoundVolumes;
	public float[] level6EnemySoundVolumes;
	public float[] level7EnemySoundVolumes;
	public float[] level8EnemySoundVolumes;
	public float[] level9EnemySoundVolumes;
	public float[] level10EnemySoundVolumes;

	/// <summary>
	/// Slow-motion energy, capped at 4000 by Update; the ClockBtn fill shows it as slowMoPower /
	/// 4000.
	/// </summary>
	public static float slowMoPower;
	public static bool slowMoActive = false;

	/// <summary>
	/// Height bounds per stage: stage w spans maxHeights[w-1] to maxHeights[w]. updateHeightUI
	/// reads it only below stage 20; from there on the height is fixed.
	/// </summary>
	public float[] maxHeights = { 0.1f, 1, 3, 10, 50, 100, 500, 1000, 2500, 50000, 1000000, 2000000, 3000000, 4000000, 5000000, 6000000, 7000000, 8000000, 9000000, 10000000, 11000000 };
	public Transform enemy;
	public GameObject coin;
	public Transform bomb;
	public Transform toad;
	public Transform background;
	public Transform tongue;

	public Transform[] bombUI;
	
	/// <summary>
	/// Current stage, starting at 1; maxHeights and the backgrounds array are read with world - 1.
	/// </summary>
	public static int world = 1;

	public float slowSoundAmount;
	
	public GameObject lastEnemyEaten;
	
	public GameObject evolutionScreen;
	public GameObject toadInfoScreen;
	
	/// <summary>
	/// Losses since the last stage advance: growToad resets it and reallyLose increments it.
	/// </summary>
	public static int loseAmt = 0;
	
	public AudioClip coinSound;
	
	public bool showedNewHighscoreNotification = false;
	
	public static string mode;
	
	public static bool lost = false;
	/// <summary>
	/// lose reads this: while it is false a continue popup appears, once it is true the loss goes
	/// straight to reallyLose.
	/// </summary>
	public bool continued;
	public Transform continuePopup;
	public static bool canTouch = true;
	
		
	public Transform settingsScreen;
	
	public AnimatedUI coinUI;
	public AnimatedUI growUI;
	
	RectTransform barForSlowmo;
	float maxSlowmoBarWidth;
	
	/// <summary>
	/// Stops two bombs in a row: while this is true, makeNewEnemy skips the bomb roll.
	/// </summary>
	bool lastOneWasABomb = false;

	public static int amountEatenDuringSlowMo = 0;
	
	public TutorialScreen tutorialScreen;
	
	public ResultsScreen upgradeScreen;
	public static int salePopupShowsAtThisManyLoses = 3;
	public static float highestHeightThisRound;
	
	public static bool paused = false;
	public static float winScaleSize = 0.7f;
	public static bool fullHealth = true;
	/// <summary>
	/// Divisor on the spawn interval: 0.5 while slow motion is active, otherwise 1.
	/// </summary>
	public static float slowMoTimeChange = 1;
	


	//Initialization
	void Start()
	{
        // Sets the controller's AudioSource volume from settings; collectCoin later lowers it to
        // 0.2 times this value.
        if (GameObject.Find("GameController"))
        {
            GameObject.Find("GameController").GetComponent<AudioSource>().volume = GameStats.sfxVolume;
        }
        instance = this;
        dogsEaten = 0;
		fullHealth = true;

		slowMoActive = false;
		amountEatenDuringSlowMo = 0;
		showedNewHighscoreNotification = false;
		// Clears enemies left in the scene so the round starts empty.
		killAllEnemies();

		if (GameStats.maxWorld == 0) {
			GameStats.maxWorld = 1;
		}
		
		// Survival always starts at stage 1 with height 0.1. Other modes resume at maxWorld, which
		// the check above forces to at least 1 so that world - 1 stays a valid index.
		if (mode == "Survival") {
			GameStats.height = 0.1f;
			world = 1;
		} else {
			world = GameStats.maxWorld;
			toad.GetComponent<Toad>().updateTonguePosition();
			updateHeightUI();

			// Stages 1 to 10 use their own background; later stages reuse index 9.
			if (world < 11) {
				background.gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Background").GetComponent<Background>().backgrounds[world-1];
			} else {
				background.gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Background").GetComponent<Background>().backgrounds[9];
			}
		}
		
		GoogleAnalytics.Client.SendScreenHit("Level"+PlayerPrefs.GetInt("savedMaxWorld").ToString());
		Debug.Log("woooorrlllld:"+"Level"+PlayerPrefs.GetInt("savedMaxWorld").ToString());

		highestHeightThisRound = GameStats.height;

		GameStats.form = world;
		
		toad.GetComponent<Toad>().updateTonguePosition();
		
		print("world "+world);
		
		GameStats.ateThisRound = 0;

		paused = false;
		SoundManager.startMusicGameplay();

		GameObject.Find("CoinText").GetComponent<Text>().text = "" + GameStats.coinBalance;
		
		lost = false;
		
		slowMoPower = 4000f;
		
		tongue.GetComponent<SpriteRenderer>().enabled = false;
		
		chanceBomb = GameStats.bombRate;
		
		print("Bomb Rate: "+GameStats.bombRate);
		
		print("first time? "+GameStats.firstPlaythrough);
		
		// On a first playthrough the round starts paused under the tutorial, and Update turns that
		// into timeScale 0.
		if (GameStats.firstPlaythrough) {
			print("showing tutorial");
			paused = true;
			Instantiate(tutorialScreen,Vector3.zero,Quaternion.identity);
		}
	}
	
	void killAllEnemies() {
		print("kill all enemies");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		foreach (GameObject gameObj in enemies) {
			Destroy(gameObj.gameObject);
		}
	}

	//Every frame update
	void Update()
	{
		// Keeps the game paused while the slow-motion tutorial overlay is visible; startSlowMo
		// unpauses and removes it.
		if (GameObject.Find("TutorialSlowmoBackground") && GameObject.Find("TutorialSlowmoBackground").GetComponent<CanvasGroup>().alpha == 1) {
			paused = true;
		}
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		// Shows the slow-motion tutorial once more than 7 enemies are present at a form above 1,
		// until showedSlowmoTutorial becomes 1.
		if (enemies.Length > 7 && GameStats.form > 1 && GameStats.showedSlowmoTutorial != 1) {
			paused = true;
			GameObject.Find("TutorialSlowmoBackground").GetComponent<CanvasGroup>().alpha = 1;
		}



		// canTouch is re-armed whenever no finger is on the screen.
		if (Input.touchCount == 0) {
			canTouch = true;
		}
	
		if (paused) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;	
		}
		
		if (!lost && !paused) {
			time += 1 * Time.deltaTime;

			// During the shrink phase, enemies are cleared every frame and the toad and background
			// each lose 0.05 of scale until they reach 0.10 and 1. The background starts at 2 in
			// growToad, so it needs roughly 20 frames.
			if (shrinking) {
				killAllEnemies();
				if (toad.localScale.x > 0.10f || background.localScale.x > 1) {
					if (toad.localScale.x > 0.10f) {
						toad.localScale -= new Vector3(0.05f,0.05f,0.05f);
					}
					if (background.localScale.x > 1) {
						background.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
					}
				} else {
					// A stage beyond the saved best (and below 11) becomes the new maxWorld. It is
					// saved, and the toad info screen opens with the game paused.
					if (world > GameStats.maxWorld && world < 11) {
						GameStats.maxWorld = world;
						Instantiate(toadInfoScreen, new Vector3(0, 0, 0), Quaternion.identity);
						GameStats.saveStuff();
						paused = true;
					}
					shrinking = false;
					updateHeightUI();
				}
			} 
			else {
				// time resets to 0 at each spawn, so the threshold is measured from the previous
				// spawn.
				if (time > timeBetweenEnemies / ((world / 3) + 1) / slowMoTimeChange) {
					time = 0;
					makeNewEnemy();
				}
			}
			
			if (slowMoPower > 4000f) {
				slowMoPower = 4000f;
			}

			if (slowMoActive) {
				slowMoTimeChange = 0.5f;
				// Active slow motion drains slowMoUseRate each frame. When the power left is no
				// more than slowMoUseRate * deltaTime, it ends: power drops to 0, the spawn
				// divisor returns to 1, the overlay and colour tints are cleared and gameplay
				// music restarts.
				if (slowMoPower > GameStats.slowMoUseRate * Time.deltaTime) {
					slowMoPower -= GameStats.slowMoUseRate;
				} else {
					slowMoPower = 0;
					slowMoActive = false;
					amountEatenDuringSlowMo = 0;
					slowMoTimeChange = 1;
					
					print("ended slowmo");
	
					GameObject.Find("SlowMoBackground").GetComponent<SpriteRenderer>().enabled = false;
					GameObject.Find("Toad").GetComponent<SpriteRenderer>().color = Color.white;
					GameObject.Find("Tongue").GetComponent<SpriteRenderer>().color = Color.white;
					
					SoundManager.startMusicGameplay();
				}
			} else {
				// Inactive slow motion regains a tenth of regenSlowMoRate each frame. The cap
				// above runs before this, so power can briefly sit above 4000 until the next
				// frame.
				if (slowMoPower < 4000f) {
					slowMoPower += GameStats.regenSlowMoRate/10;
				}
			}

			updateSlowmoBarSize();
		}
	}

	public void updateSlowmoBarSize() {
		GameObject.Find("ClockBtn").GetComponent<Image>().fillAmount = slowMoPower / 4000f;
	}

	void makeNewEnemy() {
		float x,y;

		// Spawn side: rolls 0 to 3 give the left edge (x = -10), 4 to 7 the right edge, 8 to 9 the
		// top (y = 10), so 40/40/20 percent. The other coordinate is an integer from -9 to 8,
		// because the int overload of Random.Range excludes its maximum.
		int pickSide = Random.Range(0, 10);
		if (pickSide < 4) {
			x = -10;
			y = Random.Range(-9, 9);
		} else if (pickSide < 8) {
			x = 10;
			y = Random.Range(-9, 9);
		} else {
			y = 10;
			x = Random.Range(-9, 9);
		}

		// Example: with chanceBomb 10 at world 3, a roll below 13 gives a bomb unless the previous
		// spawn was a bomb; otherwise a second roll decides between coin and enemy.
		float randomNum = Random.Range(0,100);
		if (randomNum < chanceBomb + world && !lastOneWasABomb) {
			Instantiate(bomb,new Vector3(x,y,1),Quaternion.identity);
			lastOneWasABomb = true;
		}
		else if (Random.Range(0,100) < coinChance - world) {
			Instantiate(coin,new Vector3(x,y,0),Quaternion.identity);
			lastOneWasABomb = false;
		}
		else {
			Instantiate(enemy,new Vector3(x,y,-1),Quaternion.identity);
			lastOneWasABomb = false;
		}
	}
	
	public void stuffToDoWhenEat(GameObject eatenObject) {
		print("Stufftodowheneat");
		// The previous catch only explodes when the next one is eaten, so lastEnemyEaten holds at
		// most one object. Any object without an Enemy component is treated as a Bullet.
		if (lastEnemyEaten) {

			if (lastEnemyEaten.GetComponent<Enemy>()) {
				lastEnemyEaten.GetComponent<Enemy>().explode();
			} else {
				lastEnemyEaten.GetComponent<Bullet>().explode();
			}
		}
		lastEnemyEaten = eatenObject;
		growUI.getBig();
		print("new last enemy eaten");
		
		if (eatenObject.GetComponent<Enemy>()) {
			eatenObject.GetComponent<Enemy>().die();
		} else {
			eatenObject.GetComponent<Bullet>().die();
		}
		// Restarts the toad's eat animation from frame 1 and shows the tongue.
		toad.GetComponent<Toad>().currentSprite = 0;
		toad.GetComponent<Toad>().animating = true;
		toad.GetComponent<Toad>().currentSprite++;
		tongue.GetComponent<SpriteRenderer>().enabled = true;

		toad.GetComponent<Toad>().updateSprite();
		
		eatenObject.GetComponent<MoveToPlayer>().eaten = true;
		
		// Growth per catch is growthRate * winScaleSize divided by world, or by world / 1.2 unless
		// this is a new stage above 2. Example: growthRate 0.1 at world 2 adds 0.07 / 1.667, about
		// 0.042.
		float scaleX = GameStats.growthRate * winScaleSize;

		if (world > GameStats.maxWorld && world > 2) {
			toad.localScale += new Vector3(scaleX / world, scaleX / world, 0);
		} else {
			toad.localScale += new Vector3(scaleX / (world / 1.2f), scaleX / (world / 1.2f), 0);
		}
		updateHeightUI();
		SoundManager.updateMusicVolumes();
		// Reaching winScaleSize advances the stage through growToad.
		if (toad.localScale.x >= winScaleSize) {
			updateHeightUI();

			growToad();
		}
		
		GameStats.ateThisRound++;

		toad.GetComponent<Toad>().updateTonguePosition();
		GameObject.Find("Tongue").GetComponent<Tongue>().rotateToEnemy();
	}
	
	public void updateHeightUI() {
		// Height interpolates linearly within the current stage's band: scale 0.1 maps to
		// maxHeights[world-1] and 0.1 + winScaleSize maps to maxHeights[world]. At world 3, scale
		// 0.45 gives (0.35 / 0.7) * (10 - 3) + 3 = 6.5.
		if (world < 20) {
			GameStats.height = ((toad.localScale.x-0.1f)/winScaleSize) * (maxHeights[world] - maxHeights[world-1]) + maxHeights[world-1];
			// A result above the top of the band falls back to the bottom of the band.
			if (GameStats.height > maxHeights[world]) {
				GameStats.height = maxHeights[world-1];
			}
			print(GameStats.height+" = (("+toad.localScale.x+" - 0.1f) / "+winScaleSize+") * ("+maxHeights[world]+" - "+maxHeights[world-1]+") + "+maxHeights[world-1]);
		} else {
			GameStats.height = 20000000;
		}

		// Rounds up to three decimals, so 6.5001 becomes 6.501.
		GameStats.height *= 1000;
		GameStats.height = Mathf.Ceil(GameStats.height);
		GameStats.height /= 1000;

		// Every new best is saved, but showedNewHighscoreNotification limits the highscore
		// notification to once per round.
		if (GameStats.height > highestHeightThisRound) {
			highestHeightThisRound = GameStats.height;
		}
		if (GameStats.height > GameStats.maxHeight) {
			if (!showedNewHighscoreNotification) {
				print("Show notification");
				GameObject.Find("Notification").GetComponent<Notification>().showNotification("New Highscore!");
				showedNewHighscoreNotification = true;
			}
			GameStats.maxHeight = GameStats.height;
			GameStats.saveStuff();
		}


		GameObject.Find("HeightText").GetComponent<Text>().text = ""+GameStats.height+"m";
	}
	
	public void growToad() {
		loseAmt = 0;
		
		
		// form follows world but stops at 10, while world can keep rising.
		world++;
		if (world>10) {
			GameStats.form = 10;
		} else {
			GameStats.form = world;
		}
		
		// Achievements fire only at exactly stage 10. The Survival ones also need that mode, and
		// the last one also needs fullHealth to still be true.
		if (world == 10) {
			SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement ("ReachStage10");
			if (mode == "Survival") {
				SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement ("Stage10Survival");

				if (fullHealth) {
					SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement ("Stage10SurvivalFullHealth");

				}

			}
		}
		
		GameObject.Find("Tongue").GetComponent<SpriteRenderer>().enabled = false;
		// go to next world = grow Toad, hide tongue
		//This is if the "GameObject.Find("Background").GetComponent<Background>().backgrounds" runs out.
		toad.GetComponent<Toad>().updateTonguePosition();
		// Uses backgrounds[world - 1] while world is below the array length, otherwise the last
		// entry.
		if (world < GameObject.Find("Background").GetComponent<Background>().backgrounds.Length) {
			background.gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Background").GetComponent<Background>().backgrounds[world-1];
		} else {
			background.gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Background").GetComponent<Background>().backgrounds[GameObject.Find("Background").GetComponent<Background>().backgrounds.Length - 1];
		}
		// The background starts the shrink at scale 2. Setting shrinking hands control to the
		// shrink phase in Update, which also clears enemies.
		background.gameObject.transform.localScale = new Vector3(2,2,2);
		
		shrinking = true;
	}

	public void lose() {
		// lost keeps a loss from being handled twice. Menu music starts unless slow motion is
		// active, in which case the slow-motion music is lowered instead.
		if (!lost) {
			if (!slowMoActive) {
							SoundManager.startMusicMenu();

			} else {

				SoundManager.lowerSlowMo();
			}

			if (!continued) {
				Instantiate(continuePopup,new Vector3(0,0,0),Quaternion.identity);
				

			} else {
				reallyLose();
			}

		}

	}
	
	public void reallyLose() {
		// This is the final loss: it shows the evolution screen and counts the loss, and setting
		// lost stops Update from timing and spawning.
		Instantiate(evolutionScreen,new Vector3(0,0,0),Quaternion.identity);
		loseAmt++;
		ToungueEnable = false;
		lost = true;
	}
	
	public void startSlowMo() {
		GoogleAnalytics.Client.SendScreenHit("SlowMotion");
		// A normal start needs an unpaused game, some remaining power and no session already
		// running.
		if (!paused && slowMoPower > 0 && !slowMoActive) {
						SoundManager.startSlowMo();
			print("Started slowmo");
			slowMoActive = true;
			amountEatenDuringSlowMo = 0;

			GameObject.Find("SlowMoBackground").GetComponent<SpriteRenderer>().enabled = true;
		}
		// While the tutorial overlay is up, slow motion starts even though the game is paused. The
		// tutorial is then marked seen and saved, the game is unpaused and the overlay destroyed.
		if (GameObject.Find("TutorialSlowmoBackground") && GameObject.Find("TutorialSlowmoBackground").GetComponent<CanvasGroup>().alpha == 1) {
				SoundManager.startSlowMo ();
				print ("Started slowmo");
				slowMoActive = true;
				amountEatenDuringSlowMo = 0;

				GameObject.Find ("SlowMoBackground").GetComponent<SpriteRenderer> ().enabled = true;
			GameStats.showedSlowmoTutorial = 1;
			GameStats.saveStuff();
			paused = false;
			Destroy(GameObject.Find("TutorialSlowmoBackground").gameObject);
		}
	}
	
	/// <summary>
	/// Static, so it finds the controller by name for its audio source, coin sound and coin UI. The
	/// 0.2 volume stays on the AudioSource afterwards, and the balance is saved after every coin.
	/// </summary>
	public static void collectCoin(GameObject coinObj) {
		GoogleAnalytics.Client.SendScreenHit("Coin");
		print("collected coin");
		Instantiate(coinObj.GetComponent<Coin>().coinParticles,new Vector3(coinObj.transform.position.x,coinObj.transform.position.y,-4),Quaternion.identity);
		Destroy(coinObj.gameObject);
		if (GameStats.sfxOn) {
			GameObject.Find("GameController").GetComponent<AudioSource>().volume = 0.2f * GameStats.sfxVolume;
			GameObject.Find("GameController").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("GameController").GetComponent<GameController>().coinSound);
		}
		GameObject.Find("GameController").GetComponent<GameController>().coinUI.getBig();
		
		GameStats.coinBalance++;

		if (GameStats.coinBalance >= 10000) {
			SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement ("HighCoinBalance");
		}
		GameStats.saveStuff();
		GameObject.Find("CoinText").GetComponent<Text>().text = "" + GameStats.coinBalance;
	}
	
	public void pauseClicked () {
		// Pausing is ignored while a continue popup exists; the settings screen is only created
		// when the game becomes paused.
		if (!GameObject.Find("ContinuePopup(Clone)")) {
			paused = !paused;
			SoundManager.buttonSndPlay();
			if (paused) {
				Instantiate(settingsScreen,new Vector3(0,0,0),Quaternion.identity);
			}
		}

	}
	
	public void upgradeClicked () {
		if (!GameObject.Find("ContinuePopup(Clone)")) {
			// paused is set just above, so the inner check always passes. The upgrade tutorial
			// overlay is dismissed, and firstPlaythrough cleared, even when a continue popup
			// blocks the upgrade screen.
			paused = true;
			SoundManager.buttonSndPlay();
			if (paused) {
				madeUpgradeScreen = true;
				Instantiate(upgradeScreen,new Vector3(0,0,0),Quaternion.identity);
			}
		}
			if (GameObject.Find("TutorialUpgradeBackground")) {
			GameStats.firstPlaythrough = false;
			GameStats.saveStuff();
			Destroy(GameObject.Find("TutorialUpgradeBackground").gameObject);

			}
	}
}
