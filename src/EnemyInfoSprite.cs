/*
 * Fills the enemy info popup for the enemy selected by EnemyInfoScreen.enemyDisplaying. That
 * number is 1-based and is turned into a 0-based index into the name and description arrays, the
 * saved counters and the screen's picture list. An encountered enemy shows its picture, name and
 * description. An enemy with no saved eat or hurt count shows its picture tinted black, with
 * placeholder text. The eaten counters read here use the same global index that Enemy.die writes,
 * infoStartAmount plus its sprite id.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyInfoSprite : MonoBehaviour {

	/// <summary>
	/// Supplies enemySprites, the pictures indexed by the same 0-based enemy number.
	/// </summary>
	public EnemyInfoScreen enemyInfoScreen; 
	/// <summary>
	/// Description per global enemy index, so entry n must describe the same enemy as nameTexts[n]
	/// and enemySprites[n]. Both arrays hold 43 entries, so valid enemyDisplaying values run from 1
	/// to 43.
	/// </summary>
	static public string[] infoTexts = {"This crunchy salty snack enjoys pinching things with its face.", 
		"The first time he saw Toad eat something, he knew he'd one day consume everything in the universe.",
		"Swore to avenge his mother being eaten. Looks pretty fly.",
		"Was the first insect to notice Toad by the pond. Walked over to say hi & was immediately eaten.",
		"Had a famly of 7. He will be missed.",
		"This messenger pigeon delivered a message right into Toad's belly.",
		"Toad used to be full of ribbits but now he's full of rabbits.",
		"This squirrel thought he was going nuts when he saw the size Toad has grown.",
		"This dog used to lick Toad, but since Toad's growth spurt the tongue is in the other mouth.",
		"Bill the duck thinks Toad is a quack.",
		"Brought the Toad to the pond to save as a snack for later. Turns out he's the snack.",
		"Even the strength of a bear was powerless against the unbearable force of Toad's tongue.",
		"Immediately saw Toad as a threat & charged him at full speed. Toad ate him in one lick.",
		"Has accepted Toad as the new Overlord of the universe & at peace with being one with Toad.",
		"Anna should have seen Godzilla enough times to know how to run away and scream. Poor Anna thought she had a chance.",
		"Kept Toad as a pet feeding him only occassionally. Lost him when his cage mysteriously fell over.",
		"Kerry finally has a home.. In the belly of a toad.",
		"Kevin was too late to realize that he needed to kill Toad before it was too late.",
		"Bill's childhood nickname was Toad because of his ability to lick his own tongue. He never thought he'd be eaten by one.",
		"When Scott's wife was eaten before his eyes, he heroically grabbed a shovel and ran after her. We all know how well that went..",
		"Tom was a doctor. Now he's a zombie.",
		"Jill is a zombie who always enjoyed toad brains more than human. She couldn't resist running after Toad.",
		"A strange force attracted the helicopter right into its Toad eating range, despite the pilot wanting to keep distance.",
		"Was in charge of bringing the small Toad to a test facility when it escaped.",
		"Called in to use their special skills to put the Toad's killing spree to an end. They were unsuccessful.",
		"Poachers know Toad would make a great trophy piece and have joined in on the fight.",
		"The President called in the Air Force.  But against Toad, it's more like an Air Farce.",
		"The Toad has become a national threat. The President ordered a full scale war on him.",
		"The first place the Toad was brought to be experimented on to see what made him so magnetic.",
		"A strange force within Toad ripped this house right out of the ground hurling it towards him. He licked it right out of the air.",
		"The worst office party ever ended with Toad's stomach digesting everyone.",
		"Entire cities world wide are now starting to rumble & fly away directly into Toad. The end of the world is near.",
		"No land mass is safe from Toad's powers. He will consume everything.",
		"The mountain Toad landed on when he hit into Earth.",
		"The asteroid that brought Toad to Earth.",
		"A moon that has begun orbiting around Toad.",
		"Toad's home planet.",
		"Beep beeep boop boop.",
		"A nice hot meal for Toad on cold starry nights.",
		"state of the art spacecraft used by many species for intergalactic travel.",
		"Alien who created Toad to help with the bug problem in his backyard.",
		"If a nuke can't kill Toad, nothing on Earth can.",
		"Trained his whole life for this moment.. He is ready. Oh.. Wait.. No yeah, he's been eaten."
	};//these 3 should match
	/// <summary>
	/// Display name per global index. For example, index 8 is Dog, the enemy Enemy.cs counts for
	/// the world 3 dog streak.
	/// </summary>
	static public string[] nameTexts = {"Beetle", 
		"Cricket",
		"Fly",
		"Spider",
		"Mouse",
		"Pigeon",
		"Rabbit",
		"Squirrel",
		"Dog",
		"Duck",
		"Raccoon",
		"Bear",
		"Buffalo",
		"Deer",
		"Anna",
		"Melinda",
		"Kerry",
		"Kevin",
		"Bill",
		"Scott",
		"Tom",
		"Jill",
		"Helicopter",
		"Police Car",
		"Swat Van",
		"Humvee",
		"Jet",
		"Tank",
		"Building",
		"House",
		"Skyscraper",
		"City",
		"Island",
		"Mountain",
		"Asteroid",
		"Moon",
		"Planet",
		"Satellite",
		"Star",
		"UFO",
		"Alien",
		"Missile",
		"Soldier"
	};

	/// <summary>
	/// Assigned in Start, but updateDisplay fetches the RawImage again on each use and does not
	/// read this field.
	/// </summary>
	RawImage myImage;

	void Start(){
		myImage = GetComponent<RawImage>();
		// Fills the popup as soon as the object starts, before any later refresh.
		updateDisplay();
	}

	public void updateDisplay(){
		//if they haven't been hurt or eatten yet, show empty
		if(PlayerPrefs.GetInt("hurtAmounts"+(EnemyInfoScreen.enemyDisplaying-1)) < 1 && PlayerPrefs.GetInt("eatenAmounts"+(EnemyInfoScreen.enemyDisplaying-1)) < 1){
			// A black tint multiplied over the texture turns the picture into a silhouette.
			GetComponent<RawImage>().color = Color.black;
			GameObject.Find("PopupTitleText").GetComponent<UnityEngine.UI.Text>().text = "Unknown";
			GameObject.Find ("InfoText").GetComponent<UnityEngine.UI.Text>().text = "Yet to encounter one of these..";
		}else{
			GetComponent<RawImage>().color = Color.white;
			GameObject.Find("PopupTitleText").GetComponent<UnityEngine.UI.Text>().text = nameTexts[EnemyInfoScreen.enemyDisplaying-1];
			GameObject.Find ("InfoText").GetComponent<UnityEngine.UI.Text>().text = infoTexts[EnemyInfoScreen.enemyDisplaying-1];
		}
		// Set outside the branch, so the picture follows the selected enemy whether it is known or
		// unknown.
		GetComponent<RawImage>().texture = enemyInfoScreen.enemySprites[EnemyInfoScreen.enemyDisplaying-1];
		// Counts appear for unknown enemies too, showing zero for both.
		GameObject.Find ("AmountText").GetComponent<UnityEngine.UI.Text>().text = "Eaten: "+PlayerPrefs.GetInt("eatenAmounts"+(EnemyInfoScreen.enemyDisplaying-1));
		// Appends to the text just set, giving for example "Eaten: 3", a tab, then "Hurt By: 1".
		GameObject.Find ("AmountText").GetComponent<UnityEngine.UI.Text>().text += "\tHurt By: "+ PlayerPrefs.GetInt("hurtAmounts"+(EnemyInfoScreen.enemyDisplaying-1));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
