/*
 * Runs an enemy info panel that pages through enemySprites with wrap-around and closes itself,
 * unpausing play only if the game isn't lost. The static index outlives the panel, and every page
 * turn makes the EnemyInfoSprite object redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyInfoScreen : MonoBehaviour
{
    public static int enemyDisplaying = 1; //goes from 1 to 40

    public static int[] eatenAmounts = new int[41];

    private float time = 0f;

    // Use this for initialization
    void Start()
    {
        print(eatenAmounts[0]);
    }

    void OnEnable()
    {
        time = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
    }

    public Texture[] enemySprites;
    public void goLeft()
    {

        // The index is one-based, so going left from enemy 1 wraps to enemySprites.Length; with 40
        // sprites, 1 becomes 40.
        if (enemyDisplaying > 1)
        {
            enemyDisplaying--;
        }
        else
        {
            enemyDisplaying = enemySprites.Length;
        }

        updateDisplay();
    }

    public void goRight()
    {
        if (enemyDisplaying < enemySprites.Length)
        {
            enemyDisplaying++;
        }
        else
        {
            enemyDisplaying = 1;
        }

        updateDisplay();
    }

    public void destroyMenu()
    {
        GoogleAnalytics.Client.SendScreenHit("EnemyInfoScreen");

        time = 0f;

        SoundManager.buttonSndPlay();

        // After a loss the game stays paused when the panel closes.
        if (GameController.lost == false)
        {
            GameController.paused = false;
        }

        Destroy(gameObject);
    }

    void updateDisplay()
    {
        GameObject.Find("EnemyInfoSprite").GetComponent<EnemyInfoSprite>().updateDisplay();
    }
}
