/*
 * Info popup that pages through ten toad stages. Start resets the scroll to the top and opens on
 * the current form, capped at 10. updateDisplay refreshes the MenuToad preview, the description
 * and the stage label. Descriptions appear only for stages up to GameStats.maxWorld, with
 * placeholder text beyond. goLeft and goRight move within 1–10 and reset the scroll; destroyMenu
 * unpauses the game unless the round is lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToadInfoScreen : MonoBehaviour {
	/// <summary>
	/// Stage number starting at 1; the description is read at index formDisplaying − 1.
	/// </summary>
	public int formDisplaying = 0;
	
	private float time = 0;
	/// <summary>
	/// Counts frames, not seconds.
	/// </summary>
	private float timer = 0;
	
	// Use this for initialization
	void Start () {
		GameObject.Find ("ScrollView").GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		
		// A form above 10, e.g. 12, opens on stage 10.
		if(GameStats.form<11)
		{
			formDisplaying = GameStats.form;
		}else{
			formDisplaying = 10;
		}
		updateDisplay ();
	}

	/// <summary>
	/// Ten entries, stage n at index n − 1.
	/// </summary>
	private string[] toadInfoStrings = {
		"An average toad with the ability to grow in size as he eats more and more. He is never full; always looking for something new & bigger to put in his ever-growing belly.",
		"All that protein paid off! His legs have developed enough strength to hold the rest of his body up.  He now can walk around & use his arms for catching his prey.",
		"His skin has become thick & bumpy just like his body. There's no going back now. He is on a conquest to become the largest being in the universe.",
		"In an effort to reproduce, toad heads have started to grow from the bumps on his skin. It takes about 2 hours before they are fully grown & crawl out of the toad's skin only to shrivel up & die a few minutes later for an unknown reason.",
		"Something has gone horribly wrong. The core structure of his DNA has been broken down so much that he devolved into nothing but liquid toad. After several days of being just a puddle, an eye formed. Then a mouth. A few hours later & you get what you see here.",
		"The toad is back to being a solid creature, but it's no longer a toad. Its body has the ability to grow body parts of any creatures it consumes by pushing them through skin pours in turquoise sacks. However, the body parts are never able to withstand more than 2 hours of use before they start to bruise and eventually rot off.",
		"Now we're talking! He's becoming more stable. Body parts grow & stay. He has grown several legs, a tail, wings & even a new hat. A few growths are still forming, what they will become is unknown at this stage.",
		"The growths have turned into screaming tadpoles. They grew longer & more frantic as they flailed trying to escape their fate. The only thing they accomplished was tying the toad's body into a knot.",
		"The tadpoles violently fought each other tying the body knot tighter & tighter until the skin started to tear & merge. Only 1 tadpole survived what is now known as The Great Tightening. This toad has lost all touch with reality and only knows consumption & death.",
		"It is only after becoming a planet of his own has the toad remembered who he truly is. He is at peace with himself & everything around him. He floats around to where ever he may end up. Deep inside his motionless body is a core so powerful that it has its own gravitational force. He is life. He is love. He is Toadled."};
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// Only the first Update (timer becomes 1) forces the scroll back to the top; after that
		// the player can scroll freely.
		timer++;
		//overide the scrollview to make sure it goes back, but this needs to be stopped after its not new
		if(timer<2)
		{
			GameObject.Find ("ScrollView").GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		}
	}
	
	private void updateDisplay()
	{
		GameObject.Find ("ToadInfoScreenMenuToad").GetComponent<MenuToad> ().updateDisplay();
		
		// With maxWorld 3, stages 4–10 show the placeholder text.
		if (formDisplaying <= GameStats.maxWorld) {
			GameObject.Find ("InfoText").GetComponent<Text>().text = toadInfoStrings[formDisplaying-1];
		} else {
			GameObject.Find ("InfoText").GetComponent<Text>().text = "No data has been collected about this form at this point.";
		}
		GameObject.Find ("StageText").GetComponent<Text>().text ="Stage "+formDisplaying;
	}
	
	public void goLeft()
	{
		GameObject.Find ("ScrollView").GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		// At stage 1 a click only resets the scroll and plays no sound.
		if (formDisplaying > 1) {
			SoundManager.buttonSndPlay();
			formDisplaying--;
			
			updateDisplay();
		}
	}
	
	public void goRight()
	{
		GameObject.Find ("ScrollView").GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		// The upper bound is fixed at 10, the number of descriptions.
		if (formDisplaying < 10) {
			SoundManager.buttonSndPlay();
			formDisplaying++;
			
			updateDisplay();
		}
	}
	
	public void destroyMenu()
	{
		Debug.Log ("timer registration");
		GoogleAnalytics.Client.SendScreenHit("ToadInfoScreen");
		time = 0;
		SoundManager.buttonSndPlay();
		// After a loss the game stays paused when the popup closes.
		if(!GameController.lost)
			GameController.paused = false;
		
		Destroy (this.gameObject);
	}
}
