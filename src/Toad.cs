/*
 * Player creature that, on Start, publishes itself as the static instance, resets slow motion,
 * fills health and sets up per-world sprites, tongue anchor and win scale. Update clamps scale at
 * 0.1, steps death-animation frames and runs a 0.3-second hurt flash. getHurt applies contact
 * damage and, for enemies, calls shrink; updateSprite hides the tongue and explodes the eaten
 * enemy once the frame index reaches 4.
 */
using UnityEngine;

public class Toad : MonoBehaviour {
	public int health;
	public static Toad instance;

	public Sprite[] spriteArrForm1;
	public Sprite[] spriteArrForm2;
	public Sprite[] spriteArrForm3;
	public Sprite[] spriteArrForm4;
	public Sprite[] spriteArrForm5;
	public Sprite[] spriteArrForm6;
	public Sprite[] spriteArrForm7;
	public Sprite[] spriteArrForm8;
	public Sprite[] spriteArrForm9;
	public Sprite[] spriteArrForm10;
	public Sprite[] hurtToadSprites;

	public Transform eatenEnemy;
	public Sprite[] mySpriteArr;
	public int currentSprite = 0;
	public float animationSpeed = 0.1f;
	public bool animating = false;
	private float animateWait = 0;

	/// <summary>
	/// -1 means no flash; getHurt sets it to 0 and Update adds seconds until it passes maxHurtTime.
	/// </summary>
	public float hurtTimer = -1;
	private float maxHurtTime = 0.3f;
	/// <summary>
	/// Static, so Update can destroy the object that caused the hit when the flash ends.
	/// </summary>
	public static MoveToPlayer objectThatHurtToad;


	public Transform explosion;
	
	public AnimatedUI heart;
	
	public AudioClip[] hurtSounds;


	// Use this for initialization
	void Start () {
		instance = this;
		GameController.slowMoActive = false;
		GameController.slowMoTimeChange = 1;
		health = GameStats.maxHealth;
		print ("NEW TOAD: Form "+GameStats.form);
		updateTonguePosition();
	}

	public void updateTonguePosition()
	{
		if(GameStats.form==0){
			GameStats.form = 1;
			GameStats.saveStuff ();
		}

		// Form follows the current world. Worlds 1–10 pick sprites, move the first child (the
		// tongue anchor) and set winScaleSize; any other value keeps the previous ones.
		GameStats.form = GameController.world;
		if(GameStats.form==1){
			mySpriteArr = spriteArrForm1;
			GameController.winScaleSize = 1;
		}else if(GameStats.form ==2){
			mySpriteArr = spriteArrForm2;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(0.45f,1.5f,0);
			// SoundManager scales the next world's music by (scale − 0.1)/(winScaleSize − 0.1);
			// with 0.45 and a scale of 0.275 that gives 0.175/0.35 = half of full volume.
			GameController.winScaleSize = 0.45f;
		}else if(GameStats.form==3){
			mySpriteArr = spriteArrForm3;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(0.03f,4.16f,0);
			GameController.winScaleSize = 0.4f;
		}else if(GameStats.form==4){
			mySpriteArr = spriteArrForm4;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-2.23f,3.94f,0);
			GameController.winScaleSize = 0.4f;
		}else if(GameStats.form==5){
			mySpriteArr = spriteArrForm5;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-2.88f,-0.19f,0);
			GameController.winScaleSize = 0.5f;
		}else if(GameStats.form==6){
			mySpriteArr = spriteArrForm6;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-2.41f,4.26f,0);
			GameController.winScaleSize = 0.45f;
		}else if(GameStats.form==7){
			mySpriteArr = spriteArrForm7;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-3.59f,1.44f,0);
			GameController.winScaleSize = 0.47f;
		}else if(GameStats.form==8){
			mySpriteArr = spriteArrForm8;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-4.6f,3.7f,0);
			GameController.winScaleSize = 0.43f;
		}else if(GameStats.form==9){
			mySpriteArr = spriteArrForm9;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-3.7f,5.9f,0);
			GameController.winScaleSize = 0.35f;
		}else if(GameStats.form==10){
			mySpriteArr = spriteArrForm10;
			GameObject.Find("Toad").transform.GetChild(0).transform.localPosition = new Vector3(-1.65f,4.37f,0);
			GameController.winScaleSize = 0.4f;
		}
					
		// The anchor is moved first, so the tongue is placed at its new world position.
		GameObject.Find ("Tongue").transform.position = GameObject.Find("Toad").transform.GetChild(0).transform.position;
		print (GameObject.Find ("Tongue").transform.position.ToString());
		Debug.Log (this.transform.gameObject.name);
		gameObject.GetComponent<SpriteRenderer>().sprite = mySpriteArr[currentSprite];
	}

	// Update is called once per frame
	void Update () {
		// Matches shrink's floor and also catches scale changes made elsewhere.
		if (this.transform.localScale.x < 0.1f) {
			this.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		}

		//animate death
		if (animating) {
			// Advances one frame each time the total passes animationSpeed; 0.1 gives about ten
			// frames a second.
			animateWait += 1*Time.deltaTime;
			if(animateWait>animationSpeed)
			{
				showNextSprite(mySpriteArr);
				animateWait = 0;
			}
		}

		//animate hurt
		if (hurtTimer >=0) {
			hurtTimer+= 1*Time.deltaTime;
			// Hurt sprites are indexed by form − 1, and forms above 10 reuse the last one.
			if(GameStats.form<=10){
				gameObject.GetComponent<SpriteRenderer>().sprite = hurtToadSprites[GameStats.form-1];
			}else{
				gameObject.GetComponent<SpriteRenderer>().sprite = hurtToadSprites[9];
			}
			// After 0.3 seconds, restores the background and sprite, destroys the hitter and turns
			// the flash off.
			if(hurtTimer>maxHurtTime){
				GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.white;
				updateSprite();
				if(objectThatHurtToad)
				{
					Destroy (objectThatHurtToad.gameObject);
				}
				hurtTimer = -1;
			}
		}
	}

	public void getHurt (MoveToPlayer otherObj)
	{
		// hurtPlayer marks an object that has already dealt its hit, so a second contact does
		// nothing; once the round is lost nothing hurts.
		if(!otherObj.hurtPlayer && !GameController.lost){
			if(GameStats.sfxOn){
				GetComponent<AudioSource>().clip = hurtSounds[Random.Range(0,hurtSounds.Length)];
				GetComponent<AudioSource>().volume = 0.6f*GameStats.sfxVolume;
				GetComponent<AudioSource>().Play();
			}
			heart.getBig ();
			if(otherObj.tag == "Bomb")
			{
				health-= otherObj.damage;
				
				//game was not won flawlessly, don't award achievement
				GameController.fullHealth = false;
			}
			print ("HURT "+otherObj.damage+" "+health+"/"+GameStats.maxHealth);

			//flash red
			GameObject.Find("Background").GetComponent<SpriteRenderer>().color = Color.red;

			//health bar
			GameObject.Find ("HealthBar").GetComponent<RectTransform> ().sizeDelta = new Vector2 (health * 354.4f/GameStats.maxHealth, 48);

			hurtTimer = 0;//.3f seconds
			objectThatHurtToad = otherObj;
			otherObj.hurtPlayer = true;

			//check to see if enemy not bomb
			if(otherObj.gameObject.tag == "Enemy"){
				
				health-= otherObj.damage;
				
				//game was not won flawlessly, don't award achievement
				GameController.fullHealth = false;
				
				//health bar
				GameObject.Find ("HealthBar").GetComponent<RectTransform> ().sizeDelta = new Vector2 (health * 354.4f/GameStats.maxHealth, 48);
				
				hurtTimer = 0;//.3f seconds
				objectThatHurtToad = otherObj;
				otherObj.hurtPlayer = true;

				//for info screen count
				if(otherObj.GetComponent<Enemy>())
				{
					// The per-enemy key starts at 0 when missing, so the first hit stores 1.
					PlayerPrefs.SetInt("hurtAmounts"+(otherObj.GetComponent<Enemy>().infoStartAmount + otherObj.GetComponent<Enemy>().mySpriteID), PlayerPrefs.GetInt("hurtAmounts"+(otherObj.GetComponent<Enemy>().infoStartAmount + otherObj.GetComponent<Enemy>().mySpriteID))+1);
				}else if(otherObj.GetComponent<Bullet>()){
					PlayerPrefs.SetInt("hurtAmounts"+(otherObj.GetComponent<Bullet>().infoStartAmount + otherObj.GetComponent<Bullet>().mySpriteID), PlayerPrefs.GetInt("hurtAmounts"+(otherObj.GetComponent<Bullet>().infoStartAmount + otherObj.GetComponent<Bullet>().mySpriteID))+1);
				}

				// Halving x and y puts the explosion midway between the enemy and the origin.
				Instantiate(explosion, new Vector3(otherObj.transform.position.x/2,otherObj.transform.position.y/2,0),Quaternion.identity);
				
				shrink ();
				
				Destroy (otherObj.gameObject);
			}
			
			//lose
			if (health <= 0) {
				GameObject.Find("GameController").GetComponent<GameController>().lose();
			}
		}
	}

	public void shrink()
	{

		//game was not won flawlessly, don't award achievement
		GameController.fullHealth = false;

		//shrink but if toad is scaled before losing it, it loses some of its scalling
		//to counter act this the toad is shrunkdepending on what world its on

		this.transform.localScale -= new Vector3(GameStats.shrinkAmount*GameController.world,GameStats.shrinkAmount*GameController.world,0);

		if (this.transform.localScale.x < 0.1f) {
			this.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		}
		GameObject.Find("GameController").GetComponent<GameController>().updateHeightUI ();
		GameObject.Find("HeightAnimatedUI").GetComponent<AnimatedUI>().getBig ();
	}

	//animate functions for death
	public void showNextSprite(Sprite[] spriteArray, bool looping = false)
	{
		// Past the last frame the index returns to 0; only the non-looping case stops the
		// animation.
		if(currentSprite<spriteArray.Length-1)
		{
			currentSprite++;
		}else{
			if(looping)
			{
				currentSprite = 0;
			}else{
				currentSprite = 0;
				animating = false;
			}
		}
		
		updateSprite();
	}

	public void updateSprite()
	{
		if(mySpriteArr.Length>currentSprite)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = mySpriteArr[currentSprite];
		}
		// Repeats on every call while the frame is 4 or more, including the restore after a hurt
		// flash; anything tagged Enemy without an Enemy component is treated as a Bullet.
		if(currentSprite >=4)
		{
			GameObject.Find("Tongue").GetComponent<SpriteRenderer>().enabled = false;

			if(eatenEnemy)
			{
				if(eatenEnemy.gameObject.tag == "Enemy")
				{
					//Destroy the eatenEnemy
					if(eatenEnemy.GetComponent<Enemy>())
					{
						eatenEnemy.GetComponent<Enemy>().explode();
					}else{
						eatenEnemy.GetComponent<Bullet>().explode();
					}
				}
			}
		}
	}
}
