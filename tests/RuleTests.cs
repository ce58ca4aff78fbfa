// The rules and error paths the features rest on, related cases grouped.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Upgrade purchases, their coin costs, what happens at the level cap or without enough coins,
/// resetting progress, and the coin reward for watching an ad.
/// </summary>
public class UpgradeRules {
	static void openUpgrades(int coins) {
		// The balance is set inside the callback so it is in place before the main menu's first
		// frame, the way progress saved by an earlier run would be.
		Play.Start(() => GameStats.coinBalance = coins);
		Play.Round();
		Play.Run("click GameController upgradeClicked", "frames 3");
	}

	[Fact]
	public void CostsRiseByLevelAndTheCapOpensTheStore() {
		openUpgrades(1000);
		for (int i = 0; i < 4; i++) Play.Run("click ResultsScreen(Clone) buyUpgrade Health");
		// Each buy costs more than the one before: 1000 - 10 - 25 - 50 - 100 leaves 815 after four
		// buys.
		Assert.Equal(1000 - 10 - 25 - 50 - 100, GameStats.coinBalance);
		Assert.Equal(7, Play.Toad.health);
		Assert.True(GameController.instance.bombUI[7].gameObject.activeSelf);
		// After the fourth level, the health buy button is expected to be gone from the scene.
		Assert.Null(GameObject.Find("HealthBuyButton"));
		// A fifth click, past the cap, must leave the balance at 815 and the saved level at 4, and
		// open the store instead.
		Play.Run("click ResultsScreen(Clone) buyUpgrade Health");
		Assert.Equal(815, GameStats.coinBalance);
		Assert.Equal(4, PlayerPrefs.GetInt("healthCurrentUpgrade"));
		Assert.Equal(1, Play.Count("StorePopup(Clone)"));
	}

	[Fact]
	public void ShortOfCoinsOpensTheStoreAndBuysNothing() {
		openUpgrades(9);
		// The first LessBombs level costs more than the 9 coins held, so nothing is bought and the
		// store popup opens instead.
		Play.Run("click ResultsScreen(Clone) buyUpgrade LessBombs");
		Assert.Equal(9, GameStats.coinBalance);
		Assert.Equal(0, PlayerPrefs.GetInt("lessBombsCurrentUpgrade"));
		Assert.Equal(1, Play.Count("StorePopup(Clone)"));
	}

	[Fact]
	public void ResetClearsProgressAndGoesToTheMenu() {
		openUpgrades(100);
		// Buying one level first means the reset has saved progress to clear, not just the 100
		// coins.
		Play.Run("click ResultsScreen(Clone) buyUpgrade Health", "click ResultsScreen(Clone) resetClicked", "click ResetPopup(Clone) resetStats");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("coinBalance"));
		Assert.Equal(0, PlayerPrefs.GetInt("healthCurrentUpgrade"));
		// The reset sets firstPlaythrough back to 1, so the next round shows the first-playthrough
		// tutorials again.
		Assert.Equal(1, PlayerPrefs.GetInt("firstPlaythrough"));
		Assert.Equal(3, GameStats.maxHealth);
	}

	[Fact]
	public void AWatchedAdPaysFiftyCoinsOnceAndASkippedOneNothing() {
		openUpgrades(0);
		Play.Run("click ResultsScreen(Clone) watchAdForCoins");
		Assert.Equal("Coins: 50", Play.Text("UpgradeScreenCoinText"));
		Assert.Null(GameObject.Find("WatchAdForCoinsBtnFull"));
		// The flag from the click is already used up, so a second Finished result pays nothing.
		AdManager.whenUnityAdIsOver(ShowResult.Finished);
		AdManager.justClickedWatchAdForCoins = true;
		// With the flag set again, a skipped ad must still pay nothing, which leaves the balance
		// at 50.
		AdManager.whenUnityAdIsOver(ShowResult.Skipped);
		Assert.Equal(50, GameStats.coinBalance);
	}
}

public class StoreRules {
	/// <summary>
	/// Opens the store from the pause screen, with the purchase manager set up and testPaid on, so
	/// pack clicks are expected to credit coins.
	/// </summary>
	static void paidStore() {
		Play.Start();
		Play.Round();
		SA_Singleton<UM_InAppPurchaseManager>.instance.Init();
		SA_Singleton<UM_InAppPurchaseManager>.instance.testPaid = true;
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) goStore");
	}

	[Fact]
	public void OnlyPacksOneToSixCredit() {
		paidStore();
		// Pack -1 is outside one to six and must add nothing, so the balance comes only from packs
		// 5 and 6.
		Play.Run("click StorePopup(Clone) clickToBuyAPack 5", "click StorePopup(Clone) clickToBuyAPack 6", "click StorePopup(Clone) clickToBuyAPack -1");
		Assert.Equal(100000, GameStats.coinBalance);
		// The same purchases also unlock the HighCoinBalance achievement and update the coin text.
		Assert.Contains("HighCoinBalance", UM_GameServiceManager.Instance.achievements);
		Assert.Equal("Coins: 100000", Play.Text("ScoreCoinText"));
	}

	[Fact]
	public void RemovedAdsStopTheInterstitialsButNotTheRewardedAds() {
		paidStore();
		Play.Run("click StorePopup(Clone) removeAdsPressed");
		Assert.Equal(1, GameStats.removedAds);
		AdManager.showInterAd();
		// Play.log collects Console.Error, and the ad tests look there for the "ad shown" text.
		Assert.DoesNotContain("ad shown", Play.log.ToString());
		AdManager.showVideoAd();
		Assert.Contains("ad shown", Play.log.ToString());
	}
}

public class RoundRules {
	static GameController Controller { get { return GameController.instance; } }

	[Fact]
	public void HeightRoundsUpToTheMillimetreAnOvershootFallsBackAndPastStageTwentyItIsFixed() {
		Play.Start();
		Play.Round();
		// A scale of 0.10011 rounds up at the third decimal to 0.101.
		Controller.toad.localScale = new Vector3(0.10011f, 0.10011f, 0);
		Controller.updateHeightUI();
		Assert.Equal("0.101m", Play.Text("HeightText"));
		// A scale of 1.2 counts as an overshoot, and the height text falls back to 0.1m.
		Controller.toad.localScale = new Vector3(1.2f, 1.2f, 0);
		Controller.updateHeightUI();
		Assert.Equal("0.1m", Play.Text("HeightText"));
		// Any world past 20 shows the fixed height 20000000m, whatever the scale.
		GameController.world = 21;
		Controller.updateHeightUI();
		Assert.Equal("20000000m", Play.Text("HeightText"));
	}

	[Fact]
	public void ARoundAfterTheTutorialsIsNotHeldByTheCoinsSaved() {
		// Twenty saved coins must not hold the round in a pause once the tutorials have been
		// skipped.
		Play.Start(() => GameStats.coinBalance = 20);
		Play.Round();
		Play.Run("frames 2");
		Assert.False(GameController.paused);
	}

	[Fact]
	public void TwoBombsNeverSpawnInARow() {
		Play.Start();
		// With the bomb rate at 100, only the no-two-in-a-row rule can put creatures between the
		// bombs.
		GameStats.bombRate = 100;
		Play.Round();
		Play.Run("frames 270");
		// Collects everything with a MoveToPlayer component in the order the scene lists it, and
		// keeps only each object's tag.
		string[] spawned = Engine.scene.FindAll(go => go.GetComponent<MoveToPlayer>()).ConvertAll(go => go.tag).ToArray();
		// Creatures carry the Untagged tag, so they are renamed Enemy before the order is
		// compared.
		Assert.Equal(new[] { "Bomb", "Enemy", "Bomb", "Enemy" }, System.Array.ConvertAll(spawned, tag => tag == "Untagged" ? "Enemy" : tag));
	}

	[Fact]
	public void ATappedBombHurtsWithoutShrinkingAndGoes() {
		Play.Start();
		Play.Round();
		Controller.toad.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		// Tapping a bomb costs one health, from 3 to 2, and leaves the toad's scale at 0.4.
		Play.Tap(Play.Spawn(Controller.bomb, 5, 8));
		Assert.Equal(2, Play.Toad.health);
		Assert.Equal(0.4f, Controller.toad.localScale.x);
		// Twenty frames are enough for the tapped bomb to be destroyed.
		Play.Run("frames 20");
		Assert.Equal(0, Play.Count("Bomb(Clone)"));
	}

	[Fact]
	public void CoinsAndBombsThatReachTheToadTurnBack() {
		Play.Start();
		Play.Round();
		// Spawned right next to the toad at the origin, the coin and the bomb reach it on their
		// first frame.
		GameObject coin = Play.Spawn(Controller.coin, 0.1f, 0);
		GameObject bomb = Play.Spawn(Controller.bomb, 0, 0.1f);
		Assert.True(coin.GetComponent<MoveToPlayer>().goingOtherWay);
		Assert.True(bomb.GetComponent<MoveToPlayer>().goingOtherWay);
		// Health stays at 3 because the bomb turns back instead of hurting the toad.
		Assert.Equal(3, Play.Toad.health);
		Play.Run("frames 460");
		// After 460 frames both objects are gone: Unity's bool conversion reads a destroyed object
		// as false.
		Assert.False(coin);
		Assert.False(bomb);
	}

	[Fact]
	public void OneTouchTakesOneObject() {
		Play.Start();
		Play.Round();
		GameObject first = Play.Spawn(Controller.coin, -3, 2);
		GameObject second = Play.Spawn(Controller.coin, 3, 2);
		Play.Tap(first);
		// Both taps land in the same frame, so only the first one takes a coin.
		Play.Tap(second);
		Assert.Equal(1, GameStats.coinBalance);
		Play.Run("frames 1");
		// After one more frame a new touch is possible, and the second coin is taken.
		Play.Tap(second);
		Assert.Equal(2, GameStats.coinBalance);
	}

	[Fact]
	public void EatingAgainExplodesTheCreatureEatenBefore() {
		Play.Start();
		Play.Round();
		GameObject first = Play.Spawn(Controller.enemy, -3, 3);
		Play.Tap(first);
		Play.Run("frames 1");
		// Eating a second creature destroys the one eaten before, which leaves five particles.
		Play.Tap(Play.Spawn(Controller.enemy, 3, 3));
		Assert.False(first);
		Assert.Equal(5, Play.Count("EnemyParticle(Clone)"));
	}

	[Fact]
	public void ACreatureWithoutASoundVolumeStillBursts() {
		Play.Start();
		Play.Round();
		// An empty volume table must not stop the burst: after 190 frames the five particles are
		// still there.
		Controller.level1EnemySoundVolumes = new float[0];
		Play.Tap(Play.Spawn(Controller.enemy, 3, 3));
		Play.Run("frames 190");
		Assert.Equal(5, Play.Count("EnemyParticle(Clone)"));
	}

	[Fact]
	public void ASecondTapOnAnEatenCreatureEatsNothing() {
		Play.Start();
		Play.Round();
		GameObject creature = Play.Spawn(Controller.enemy, -3, 3);
		Play.Tap(creature);
		Play.Run("frames 1");
		// Tapping the same eaten creature again must change neither the height, still 0.208m, nor
		// the count of creatures eaten.
		Play.Tap(creature);
		Assert.Equal("0.208m", Play.Text("HeightText"));
		Assert.Equal(1, GameStats.ateThisRound);
	}

	[Fact]
	public void OnceTheRoundIsLostNothingHurtsAndHealthBoughtFromTheTallyIsSaved() {
		// Ten saved coins are exactly the cost of the first health level.
		Play.Start(() => GameStats.coinBalance = 10);
		Play.Round();
		Play.LoseAndGiveUp();
		// Two creatures that reach the toad after the loss must not take its health below 0.
		for (int i = 0; i < 2; i++) Play.Spawn(Controller.enemy, 0.1f, 0);
		Assert.Equal(0, Play.Toad.health);
		// Health bought from the tally is saved right away, as level 1.
		Play.Run("click EvolutionScreen(Clone) goUpgradeScreen", "frames 3", "click ResultsScreen(Clone) buyUpgrade Health");
		Assert.Equal(1, PlayerPrefs.GetInt("healthCurrentUpgrade"));
	}

	[Fact]
	public void TheTonguePitchFallsWithTheStage() {
		Play.Start(() => GameStats.maxWorld = 4);
		Play.Round();
		Play.Tap(Play.Spawn(Controller.enemy, 4, 8));
		// At stage 4 the tongue's pitch is expected to be 0.8, compared to three decimals.
		Assert.Equal(0.8f, Play.Get<AudioSource>("Tongue").pitch, 3);
	}
}

public class SlowMotionRules {
	[Fact]
	public void ACrowdAfterStageOneShowsTheSlowMotionTutorialOnceAndSlowMotionStartsAgainWithoutIt() {
		Play.Start(() => GameStats.maxWorld = 6);
		Play.Round(tutorials: true);
		// Clicks through the three tutorial screens so that the round itself starts.
		Play.Run("click TutorialScreen1(Clone) goNext", "click TutorialScreen2(Clone) goNext", "click TutorialScreen3(Clone) goNext");
		// Within 240 frames, enough creatures gather to pause the game and show the slow-motion
		// tutorial.
		Play.Run("frames 240");
		Assert.True(GameController.paused);
		Assert.Equal(1, Play.Get<CanvasGroup>("TutorialSlowmoBackground").alpha);
		// Starting slow motion from the tutorial resumes play, saves the tutorial as shown, and
		// removes its background.
		Play.Run("click GameController startSlowMo", "frames 1");
		Assert.True(GameController.slowMoActive);
		Assert.False(GameController.paused);
		Assert.Equal(1, PlayerPrefs.GetInt("showedSlowmoTutorial"));
		Assert.Equal(0, Play.Count("TutorialSlowmoBackground"));
		Play.Run("frames 300");
		Assert.False(GameController.slowMoActive);
		// The second start, after slow motion runs out, must work without the tutorial and without
		// any exception in the log.
		Play.Run("click GameController startSlowMo");
		Assert.True(GameController.slowMoActive);
		Assert.DoesNotContain("Exception", Play.log.ToString());
	}

	[Fact]
	public void SlowMotionNeedsChargeAndNoPause() {
		Play.Start();
		Play.Round();
		// With no charge and no regeneration, the start request must do nothing.
		GameController.slowMoPower = 0;
		GameStats.regenSlowMoRate = 0;
		Play.Run("click GameController startSlowMo");
		Assert.False(GameController.slowMoActive);
		GameController.slowMoPower = 4000;
		// A full charge of 4000 still does not start slow motion while the game is paused.
		Play.Run("click GameController pauseClicked", "click GameController startSlowMo");
		Assert.False(GameController.slowMoActive);
	}

	[Fact]
	public void LosingInSlowMotionLowersTheMusicAndKeepsItsPitch() {
		Play.Start(() => GameStats.maxWorld = 2);
		Play.Round();
		Play.Run("click GameController startSlowMo");
		Play.Lose();
		// Of the ten music layers, only the first two stay at volume 0.2 after the loss.
		Assert.Equal(new[] { 0.2f, 0.2f, 0, 0, 0, 0, 0, 0, 0, 0 }, System.Array.ConvertAll(Play.Music, layer => layer.volume));
		// Every layer keeps the slow-motion pitch of 0.6 after the round is lost.
		Assert.All(Play.Music, layer => Assert.Equal(0.6f, layer.pitch));
	}
}

public class InfoScreenRules {
	/// <summary>
	/// Opens an info screen from the pause screen, with stage 2 as the furthest stage reached.
	/// </summary>
	static void open(string method) {
		Play.Start(() => GameStats.maxWorld = 2);
		Play.Round();
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) " + method, "frames 1");
	}

	[Fact]
	public void TheEncyclopediaWrapsBothWays() {
		open("showEnemyInfoScreen");
		// Going left from the first creature wraps to the last one, number 43, and going right
		// from there wraps back to 1.
		Play.Run("click EnemyInfoScreen(Clone) goLeft");
		Assert.Equal(43, EnemyInfoScreen.enemyDisplaying);
		Assert.Equal("Creature43", Play.Get<UnityEngine.UI.RawImage>("EnemyInfoSprite").texture.name);
		Play.Run("click EnemyInfoScreen(Clone) goRight");
		Assert.Equal(1, EnemyInfoScreen.enemyDisplaying);
	}

	[Fact]
	public void ToadInfoStaysWithinTheTenStagesAndLocksThoseNotReached() {
		open("showToadInfo");
		Play.Run("click ToadInfoScreen(Clone) goRight");
		Assert.Equal("Stage 3", Play.Text("StageText"));
		// Stage 3 lies past the furthest stage reached, 2, so it shows the locked text.
		Assert.Equal("No data has been collected about this form at this point.", Play.Text("InfoText"));
		// Extra clicks to the right stop at form 10, and eleven clicks to the left stop at stage
		// 1.
		for (int i = 0; i < 9; i++) Play.Run("click ToadInfoScreen(Clone) goRight");
		Assert.Equal(10, Play.Get<ToadInfoScreen>("ToadInfoScreen(Clone)").formDisplaying);
		for (int i = 0; i < 11; i++) Play.Run("click ToadInfoScreen(Clone) goLeft");
		Assert.Equal("Stage 1", Play.Text("StageText"));
		Assert.Equal("ToadStage1", Play.Get<UnityEngine.UI.Image>("ToadInfoScreenMenuToad").sprite.name);
	}

	[Fact]
	public void ASecondClickOpensNoSecondToadInfo() {
		open("showToadInfo");
		// A second click while the toad info screen is open must not create a second copy.
		Play.Run("click SettingsScreen(Clone) showToadInfo");
		Assert.Equal(1, Play.Count("ToadInfoScreen(Clone)"));
	}
}
