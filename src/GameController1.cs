/*
 * Declares the same ten levelNSprites and levelNHurtEnemies arrays as GameController as serialized
 * inspector fields. Start and Update are empty, so this class does nothing at run time.
 */
using UnityEngine;

public class GameController1 : MonoBehaviour {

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

  // Use this for initialization
  void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
