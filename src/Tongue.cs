/*
 * Aims and stretches this object's tongue sprite. On a click it turns toward the pointer, scales
 * to half the world distance to it, shows the sprite for 0.3 seconds and restarts the toad's
 * animation. rotateToEnemy keeps the pointer's angle but sizes the tongue to
 * GameController.instance.lastEnemyEaten and plays a pitched random clip. loadingScreenRotate
 * places and sizes it toward the "Enemy1" object according to GameStats.maxWorld. All three read
 * shared static state from GameController and GameStats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tongue : MonoBehaviour {

	public AudioClip[] tongueSounds;

	private float tongueOffset;

	public Toad toad;

	// Update is called once per frame
	void Update () {
		// Clicks are ignored while the round is lost or paused.
		if( Input.GetMouseButtonDown(0) && !GameController.lost && !GameController.paused){
			Debug.Log("onMouseDown");
			Vector3 screenPos = Input.mousePosition;
			screenPos.z = 5.23f;
	        Vector3 objectPos = Camera.main.WorldToScreenPoint(transform.position);
	        screenPos.x = screenPos.x - objectPos.x;
	        screenPos.y = screenPos.y - objectPos.y;
	        // Atan2 of the pointer's screen offset from the tongue gives its heading in degrees: a
	        // click straight above gives 90, and one straight left gives 180.
	        float angle = Mathf.Atan2(screenPos.y, screenPos.x) * Mathf.Rad2Deg;
	        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

	   
	        // Vector2.Distance ignores z, and the scale is half the world distance, so a click 4
	        // units away gives a scale of 2 on x and y while z stays 0.
	        float dist = Vector2.Distance(Camera.main.ScreenToWorldPoint(Input.mousePosition),transform.position) /2f;

	        transform.localScale = new Vector3 (dist,dist,0f);

       		toad.updateTonguePosition();
       		GameController.instance.tongue.GetComponent<SpriteRenderer>().enabled = true;
	       	// Each click starts its own timer, so with clicks 0.2 seconds apart the first timer
	       	// hides the sprite 0.1 seconds after the second click.
	       	StartCoroutine(DisablingToungue());
       		toad.GetComponent<Toad>().currentSprite = 0;
       		toad.GetComponent<Toad>().animating = true;
       	}


	}

	IEnumerator DisablingToungue() {
		yield return new WaitForSeconds(0.3f);
       	GameController.instance.tongue.GetComponent<SpriteRenderer>().enabled = false;
	}
	void OnMouseDown(){
	
	}

	public void rotateToEnemy(){
		print ("tongue rotating");

		Vector3 screenPos = Input.mousePosition;
		screenPos.z = 5.23f;
		Vector3 objectPos = Camera.main.WorldToScreenPoint (transform.position);
		screenPos.x = screenPos.x - objectPos.x;
		screenPos.y = screenPos.y - objectPos.y;
		float angle = Mathf.Atan2 (screenPos.y, screenPos.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));


		float dist = Vector2.Distance (GameController.instance.lastEnemyEaten.transform.position, transform.position) / 2f;

		transform.localScale = new Vector3 (dist, dist, 0f);

		// Random.Range with ints excludes the top value, so any clip index can be drawn; the array
		// needs at least one clip.
		GetComponent<AudioSource> ().clip = tongueSounds [Random.Range (0, tongueSounds.Length)];
		if (GameController.slowMoActive) {
			GetComponent<AudioSource> ().pitch = 0.4f;
		} else {
			GetComponent<AudioSource> ().pitch = 1f;
		}

		// Pitch starts at 0.4 in slow motion or 1 otherwise, then drops by world/20 below world 11
		// and by 0.5 from world 11 on: world 4 gives 0.8, or 0.2 in slow motion.
		if (GameController.world < 11) {
			GetComponent<AudioSource> ().pitch -= (GameController.world/20f);
			print ("changed tongue pitch to = " + GetComponent<AudioSource> ().pitch);
		} else {
			GetComponent<AudioSource> ().pitch -= (0.5f);
		}

		if (GameStats.sfxOn) {
			GetComponent<AudioSource> ().volume = 2f * GameStats.sfxVolume;
			GetComponent<AudioSource> ().Play ();
		}
	}

	public void loadingScreenRotate(){
		print ("rotating on loading screen");
		GameStats.form = GameController.world;

		// Worlds 1 to 10 each get a local position and a multiplier for the enemy's position; any
		// other maxWorld keeps the previous values, and the multiplier starts at 0.
		if (GameStats.maxWorld == 1) {
			tongueOffset = 1.3f;
			transform.localPosition = new Vector3 (0, -45, 0);
		} else if (GameStats.maxWorld == 2) {
			transform.localPosition = new Vector3 (0, 30, 0);
			tongueOffset = 1.5f;
		} else if (GameStats.maxWorld == 3) {
			transform.localPosition = new Vector3 (0, 46, 0);
			tongueOffset = 1.6f;
		} else if (GameStats.maxWorld == 4) {
			transform.localPosition = new Vector3 (-38, 37, 0);
			tongueOffset = 1.4f;
		} else if (GameStats.maxWorld == 5) {
			transform.localPosition = new Vector3 (-47, -15, 0);
			tongueOffset = 1.4f;
		} else if (GameStats.maxWorld == 6) {
			transform.localPosition = new Vector3 (-47, 41, 0);
			tongueOffset = 1.5f;
		} else if (GameStats.maxWorld == 7) {
			transform.localPosition = new Vector3 (-47, 41, 0);
			tongueOffset = 1.5f;
		} else if (GameStats.maxWorld == 8) {
			transform.localPosition = new Vector3 (-80, 41, 0);
			tongueOffset = 1.3f;
		} else if (GameStats.maxWorld == 9) {
			transform.localPosition = new Vector3 (-68, 90, 0);
			tongueOffset = 1.5f;
		} else if (GameStats.maxWorld == 10) {
			transform.localPosition = new Vector3 (-36, 58, 0);
			tongueOffset = 1.7f;
		}


		Vector3 mouseVector3= GameObject.Find ("Enemy1").transform.position;
		mouseVector3.z = 0;
		Vector3 screenPos = mouseVector3;
		Vector3 objectPos = Camera.main.WorldToScreenPoint (transform.position);
		screenPos.x = screenPos.x - objectPos.x;
		screenPos.y = screenPos.y - objectPos.y;
		float angle = Mathf.Atan2 (screenPos.y, screenPos.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 150));

		// The scale is the distance from the tongue to Enemy1's world position times tongueOffset,
		// divided by Enemy1's rect width: a scaled point 2 units away with a width of 100 gives
		// 0.02.
		float dist = Vector2.Distance (GameObject.Find ("Enemy1").transform.position * tongueOffset, transform.position) / GameObject.Find("Enemy1").GetComponent<RectTransform>().rect.width;

		print (dist + "toungue scaleee");
		transform.localScale = new Vector3 (dist, dist, 0f);




	}

}
