// One short test for each thing the game does, each started from the main menu as the player starts.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class FeatureTests {
	/// <summary>
	/// Read afresh on each use, so it follows whatever GameController.instance holds at that
	/// moment, even after a level load.
	/// </summary>
	static GameController Controller { get { return GameController.instance; } }

	[Fact]
	public void StartShowsTheMenuWithItsMusicToadAndAds() {
		Play.Start(() => { GameStats.form = 2; GameStats.maxWorld = 2; });
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.All(Play.Music, layer => Assert.True(layer.isPlaying));
		// Ten music layers: on the menu, with form 2 and stage 2, only the first two are audible,
		// at 0.2, while the rest play at volume 0.
		Assert.Equal(new[] { 0.2f, 0.2f, 0, 0, 0, 0, 0, 0, 0, 0 }, System.Array.ConvertAll(Play.Music, layer => layer.volume));
		Assert.Equal("ToadStage2", Play.Get<UnityEngine.UI.Image>("MenuToad").sprite.name);
		Assert.True(Advertisement.isReady("rewardedVideoZone"));
	}

	[Theory]
	[InlineData("Normal", 3, "Background3")]
	[InlineData("Survival", 1, "Background1")]
	public void ARoundStartsAtTheBestStageOrAtStageOneInSurvival(string mode, int world, string background) {
		Play.Start(() => GameStats.maxWorld = 3);
		Play.Round(mode);
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal(world, GameController.world);
		Assert.Equal(background, Play.Get<SpriteRenderer>("Background").sprite.name);
	}

	[Fact]
	public void FlyersSpawnAtTheEdgesAndFlyAtTheToad() {
		Play.Start();
		Play.Round();
		// Each Frame adds timeScale/60 seconds, so at normal speed 70 frames are about 1.17 s of
		// game time.
		Play.Run("frames 70");
		// Prefabs are taken out of Engine.scene, so this finds only a spawned flyer; on other
		// objects GetComponent yields null, which the bool conversion treats as false.
		GameObject flyer = Engine.scene.Find(go => go.GetComponent<MoveToPlayer>());
		float before = Vector2.Distance(flyer.transform.position, Controller.toad.position);
		// Half a second later the same flyer must be nearer the toad.
		Play.Run("frames 30");
		Assert.True(Vector2.Distance(flyer.transform.position, Controller.toad.position) < before);
	}

	[Fact]
	public void EatingGrowsTheToadAndCountsTheCreature() {
		Play.Start();
		Play.Round();
		GameObject creature = Play.Spawn(Controller.enemy, 3, 3);
		int slot = creature.GetComponent<Enemy>().mySpriteID;
		Play.Tap(creature);
		// One meal raises the shown height to 0.208m; the same value reappears as the saved
		// maxHeight and in the tally.
		Assert.Equal("0.208m", Play.Text("HeightText"));
		Assert.True(Play.Get<SpriteRenderer>("Tongue").enabled);
		// Counts are saved per creature slot, so the key is built from the spawned creature's
		// mySpriteID.
		Assert.Equal(1, PlayerPrefs.GetInt("eatenAmounts" + slot));
		Assert.Equal(1, GameStats.ateThisRound);
		Play.Run("frames 190");
		// Copies made by Instantiate get a (Clone) suffix and prefabs are not in the scene, so
		// counting by that name counts only spawned effects, here after 190 frames, about 3.17 s.
		Assert.Equal(5, Play.Count("EnemyParticle(Clone)"));
	}

	[Fact]
	public void ANewStageZoomsSavesAndOpensTheToadInfo() {
		Play.Start();
		Play.Round();
		// Set near full size so that one meal moves the toad to stage 2, as the next assert
		// checks.
		Controller.toad.localScale = new Vector3(0.95f, 0.95f, 0.95f);
		Play.Tap(Play.Spawn(Controller.enemy, 4, 8));
		Assert.Equal(2, GameController.world);
		// Right after the new stage the background is at 1.95 scale; within 30 frames (0.5 s) it
		// zooms back to between 0.9 and 1.
		Assert.Equal(1.95f, Controller.background.localScale.x, 3);
		Play.Run("frames 30");
		Assert.InRange(Controller.background.localScale.x, 0.9f, 1);
		Assert.Equal("Background2", Play.Get<SpriteRenderer>("Background").sprite.name);
		Assert.Equal(2, PlayerPrefs.GetInt("savedMaxWorld"));
		Assert.Equal("Stage 2", Play.Text("StageText"));
		Assert.True(GameController.paused);
	}

	[Fact]
	public void ANewHighscoreIsAnnouncedAndSaved() {
		Play.Start();
		Play.Round();
		Assert.False(Play.Get<UnityEngine.UI.Text>("Notification").enabled);
		Play.Tap(Play.Spawn(Controller.enemy, 3, 3));
		Assert.Equal("New Highscore!", Play.Text("Notification"));
		Assert.True(Play.Get<UnityEngine.UI.Text>("Notification").enabled);
		Assert.Equal(0.208f, PlayerPrefs.GetFloat("maxHeight"));
		Play.Run("frames 190");
		Assert.False(Play.Get<UnityEngine.UI.Text>("Notification").enabled);
	}

	[Fact]
	public void ACollectedCoinIsCountedAndSaved() {
		Play.Start();
		Play.Round();
		Play.Tap(Play.Spawn(Controller.coin, -3, 2));
		Assert.Equal("1", Play.Text("CoinText"));
		Assert.Equal(1, PlayerPrefs.GetInt("coinBalance"));
		Assert.Equal(1, Play.Count("CoinParticles(Clone)"));
	}

	[Fact]
	public void ACreatureThatReachesTheToadHurtsAndShrinksIt() {
		Play.Start();
		Play.Round();
		// From 0.4 a hit shrinks the toad to 0.35, a loss of 0.05, and health falls from 3 to 2.
		Controller.toad.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		GameObject creature = Play.Spawn(Controller.enemy, 0.5f, 0);
		int slot = creature.GetComponent<Enemy>().mySpriteID;
		Assert.Equal(2, Play.Toad.health);
		// The bar width follows health: a full 354.4 at 3 points, so 354.4 × 2 / 3 = 236.267 at 2.
		Assert.Equal(236.267f, Play.Width("HealthBar"), 3);
		Assert.Equal(0.35f, Controller.toad.localScale.x, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("hurtAmounts" + slot));
		Assert.Equal(0, Play.Count("Enemy(Clone)"));
	}

	[Fact]
	public void SlowMotionDrainsEndsAndRegenerates() {
		Play.Start();
		Play.Round();
		Play.Run("click GameController startSlowMo");
		Assert.True(Play.Get<SpriteRenderer>("SlowMoBackground").enabled);
		Assert.Equal(0.6f, Play.Music[0].pitch);
		Play.Run("frames 1");
		Assert.Equal(4000 - 20, GameController.slowMoPower);
		// If the drain stays at 20 per frame, the 4000 power lasts 200 frames, which these frames
		// cover; once slow motion is off, pitch is back to 1, and 10 frames later the power has
		// regenerated to 50.
		Play.Run("frames 200");
		Assert.False(GameController.slowMoActive);
		Assert.Equal(1, Play.Music[0].pitch);
		Play.Run("frames 10");
		Assert.Equal(50, GameController.slowMoPower);
	}

	[Fact]
	public void TheContinuePopupRevivesOnceThenTheTallyOpens() {
		Play.Start();
		Play.Round();
		Play.Lose();
		Assert.True(GameController.paused);
		// The first loss offers a revive; watching the ad closes the popup, resumes play and
		// refills health to 3 and the bar to its full 354.4.
		Play.Run("click ContinuePopup(Clone) watchAd");
		Assert.Equal(0, Play.Count("ContinuePopup(Clone)"));
		Assert.Equal(3, Play.Toad.health);
		Assert.Equal(354.4f, Play.Width("HealthBar"));
		Assert.False(GameController.paused);
		// The revive is offered once: a second loss goes straight to the evolution tally and ends
		// the round.
		Play.Lose();
		Assert.Equal(0, Play.Count("ContinuePopup(Clone)"));
		Assert.Equal(1, Play.Count("EvolutionScreen(Clone)"));
		Assert.True(GameController.lost);
	}

	static int adsShown() {
		// Splitting on the phrase gives one more piece than it has occurrences; for example, two
		// ads logged give three pieces, so 2.
		return Play.log.ToString().Split("ad shown").Length - 1;
	}

	[Fact]
	public void TheTallyCountsSavesScoresAndLeadsToTheUpgrades() {
		Play.Start();
		Play.Round();
		Play.Tap(Play.Spawn(Controller.enemy, 3, 3));
		Play.LoseAndGiveUp();
		Play.Run("frames 90");
		Assert.Equal("Ate: 1", Play.Text("AteText"));
		Assert.Equal("Height: 0.208m", Play.Text("HeightText2"));
		Assert.Equal(1, PlayerPrefs.GetInt("totalAmtEaten"));
		Assert.Equal(1, UM_GameServiceManager.Instance.bestScores["ateinoneturn"]);
		Assert.Equal(1, Play.Get<CanvasGroup>("ContinueBtnFull").alpha);
		// The coin bonus grants 100 coins, and sharing reaches Application.OpenURL, which prints
		// "open " and the tweet link to standard output.
		Play.Run("click EvolutionScreen(Clone) coinBonus", "click EvolutionScreen(Clone) shareBtnPressed");
		Assert.Equal(100, GameStats.coinBalance);
		Assert.Contains("open https://twitter.com/intent/tweet?text=", Play.screen.ToString());
		Play.Run("click EvolutionScreen(Clone) goUpgradeScreen");
		Assert.Equal(1, Play.Count("ResultsScreen(Clone)"));
		// The first goUpgradeScreen press opens the results screen without an ad; the second press
		// shows one.
		Assert.Equal(0, adsShown());
		Play.Run("click EvolutionScreen(Clone) goUpgradeScreen");
		Assert.Equal(1, adsShown());
	}

	[Fact]
	public void AnUpgradeIsBoughtSavedAndShown() {
		Play.Start(() => GameStats.coinBalance = 10);
		Play.Round();
		// With 10 coins the first health upgrade is bought and leaves 0, so that level cost 10;
		// max health rises from 3 to 4 and the next level's cost shows 25.
		Play.Run("click GameController upgradeClicked", "frames 3", "click ResultsScreen(Clone) buyUpgrade Health");
		Assert.Equal("Coins: 0", Play.Text("UpgradeScreenCoinText"));
		Assert.Equal(1, PlayerPrefs.GetInt("healthCurrentUpgrade"));
		Assert.Equal(4, GameStats.maxHealth);
		Assert.Equal(4, Play.Toad.health);
		Assert.True(Controller.bombUI[4].gameObject.activeSelf);
		Assert.Equal("25", Play.Text("HealthCost"));
		Assert.Equal(52, Play.Width("HealthLevelBar"));
		Play.Run("click ResultsScreen(Clone) closeScreen");
		Assert.Equal(0, Play.Count("ResultsScreen(Clone)"));
		Assert.False(GameController.paused);
	}

	[Fact]
	public void TheStoreStartsOnTheFirstPressAndAnswersUnpaid() {
		Play.Start();
		Play.Round();
		// The first store press only starts the purchase service; no purchase is asked for until
		// the second press.
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) goStore", "click StorePopup(Clone) clickToBuyAPack 0");
		Assert.True(SA_Singleton<UM_InAppPurchaseManager>.instance.IsInited);
		Assert.DoesNotContain("purchase asked", Play.log.ToString());
		Play.Run("click StorePopup(Clone) clickToBuyAPack 0", "click StorePopup(Clone) removeAdsPressed");
		// The purchase fails, so no coins are added and ads stay on.
		Assert.Contains("Product coinpack1 purchase Failed", Play.log.ToString());
		Assert.Equal("Coins: 0", Play.Text("ScoreCoinText"));
		Assert.Equal(0, GameStats.removedAds);
		Play.Run("click StorePopup(Clone) closeStore", "click SettingsScreen(Clone) restorePurchaseClicked");
		Assert.Equal(0, Play.Count("StorePopup(Clone)"));
		Assert.Contains("nothing to restore", Play.log.ToString());
	}

	[Fact]
	public void PauseOpensTheSettingsWhoseSlidersAndMuteWork() {
		Play.Start();
		Play.Round();
		Play.Run("click GameController pauseClicked", "slider MusicSlider 0.5", "slider SfxSlider 0.3");
		// Pause sets timeScale to 0, so each Frame's deltaTime is 0 and game time stands still
		// until the settings close and restore 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.3f, Play.Music[0].volume, 3);
		Assert.Equal(0.3f, Play.Get<AudioSource>("GameController").volume, 3);
		Play.Run("click SettingsScreen(Clone) changeMusic");
		// Muting zeroes every layer yet keeps the slider's 0.5 saved as musicVolume.
		Assert.All(Play.Music, layer => Assert.Equal(0, layer.volume));
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume"));
		Play.Run("click SettingsScreen(Clone) CloseSettingsScreen", "frames 1");
		Assert.False(GameController.paused);
		Assert.Equal(1, Time.timeScale);
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) goMainMenu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LeaderboardsConnectFirstThenShowTheKeptScoresAndAchievements() {
		Play.Start(() => GameStats.coinBalance = 9999);
		Play.Round();
		Play.Tap(Play.Spawn(Controller.coin, -3, 2));
		Play.LoseAndGiveUp();
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) showLeaderboards");
		// Showing leaderboards first only starts connecting and shows nothing; one frame later the
		// kept scores appear.
		Assert.Equal(UM_ConnectionState.CONNECTING, UM_GameServiceManager.Instance.ConnectionSate);
		Assert.DoesNotContain("leaderboard", Play.screen.ToString());
		Play.Run("frames 1");
		Assert.Contains("leaderboard maxheight: 0", Play.screen.ToString());
		Play.Run("click SettingsScreen(Clone) showAchievements");
		Assert.Contains("achievement HighCoinBalance", Play.screen.ToString());
	}

	[Fact]
	public void TheEncyclopediaShowsWhatWasEaten() {
		Play.Start();
		Play.Round();
		GameObject creature = Play.Spawn(Controller.enemy, 3, 3);
		int slot = creature.GetComponent<Enemy>().mySpriteID;
		Play.Tap(creature);
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) showEnemyInfoScreen", "frames 1");
		// goRight is pressed slot times to reach the eaten creature's page.
		for (int i = 0; i < slot; i++) Play.Run("click EnemyInfoScreen(Clone) goRight");
		Assert.Equal(EnemyInfoSprite.nameTexts[slot], Play.Text("PopupTitleText"));
		// Eaten and hurt counts are separated by a tab.
		Assert.Equal("Eaten: 1\tHurt By: 0", Play.Text("AmountText"));
		Play.Run("click EnemyInfoScreen(Clone) goRight");
		// The next page belongs to a creature not yet eaten, so its name shows as Unknown.
		Assert.Equal("Unknown", Play.Text("PopupTitleText"));
		Play.Run("click EnemyInfoScreen(Clone) destroyMenu");
		Assert.Equal(0, Play.Count("EnemyInfoScreen(Clone)"));
	}

	[Fact]
	public void TheToadInfoShowsTheStageReached() {
		Play.Start(() => GameStats.maxWorld = 2);
		Play.Round();
		Play.Run("click GameController pauseClicked", "click SettingsScreen(Clone) showToadInfo", "frames 1");
		Assert.Equal("Stage 2", Play.Text("StageText"));
		Assert.StartsWith("All that protein paid off!", Play.Text("InfoText"));
		Assert.Equal("ToadStage2", Play.Get<UnityEngine.UI.Image>("ToadInfoScreenMenuToad").sprite.name);
	}

	[Fact]
	public void TheFirstPlaythroughTutorialsLeadToTheUpgrades() {
		Play.Start();
		Play.Round(tutorials: true);
		// On a first playthrough the round opens paused on three tutorial screens; going through
		// all of them resumes play.
		Assert.True(GameController.paused);
		Play.Run("click TutorialScreen1(Clone) goNext", "click TutorialScreen2(Clone) goNext", "click TutorialScreen3(Clone) goNext");
		Assert.False(GameController.paused);
		// With 10 coins, the next frame pauses on the upgrade tutorial; pressing upgrade then ends
		// the first playthrough and removes that background.
		GameStats.coinBalance = 10;
		Play.Run("frames 1");
		Assert.True(GameController.paused);
		Assert.Equal(1, Play.Get<CanvasGroup>("TutorialUpgradeBackground").alpha);
		Play.Run("click GameController upgradeClicked");
		Assert.Equal(0, PlayerPrefs.GetInt("firstPlaythrough"));
		Assert.Equal(0, Play.Count("TutorialUpgradeBackground"));
	}

	[Fact]
	public void MusicLayersFollowTheStageAndTheGrowth() {
		Play.Start(() => GameStats.maxWorld = 2);
		Play.Round();
		// At stage 2 in a round the first two layers play at 0.6 and the others are silent.
		Assert.Equal(new[] { 0.6f, 0.6f, 0, 0, 0, 0, 0, 0, 0, 0 }, System.Array.ConvertAll(Play.Music, layer => layer.volume));
		Play.Tap(Play.Spawn(Controller.enemy, 3, 3));
		float scale = Controller.toad.localScale.x;
		// Layer 2 rises linearly with toad scale, from 0 at 0.1 to 0.6 at 0.45; for example, scale
		// 0.275 gives 0.6 × 0.175 / 0.35 = 0.3.
		Assert.Equal(0.6f * (scale - 0.1f) / (0.45f - 0.1f), Play.Music[2].volume, 4);
	}

	[Fact]
	public void BillingResultSucceedsOnlyForCodeZero() {
		// Only response code 0 counts as success; 1 and -1 are failures, with or without a
		// purchase template.
		Assert.True(new BillingResult(0, "ok").isSuccess);
		Assert.True(new BillingResult(1, "canceled").isFailure);
		Assert.True(new BillingResult(-1, "error", new GooglePurchaseTemplate()).isFailure);
	}
}
