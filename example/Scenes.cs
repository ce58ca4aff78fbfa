// The game's two scenes and their prefabs, built in code as the editor would have saved them:
// every object name, component, reference and table the scripts look up, with blank named
// placeholder art and sounds.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start registers a builder for each of the two scenes, and each builder makes that scene's
/// objects in code. The helper methods make the popups and screens that the builders hand to
/// components as references. The gameplay builder wires most of what it makes onto one
/// GameController.
/// </summary>
public static class Scenes {
	// Creatures per stage, in the order of the encyclopedia.
	static readonly int[] creatureCounts = { 4, 4, 3, 3, 8, 3, 3, 3, 3, 7 };
	/// <summary>
	/// The row index becomes upgradeID in upgradeScreen, from 0 for Health to 4 for GrowthSpeed.
	/// Each name also prefixes that row's children, so Health gives HealthLabel, HealthBuyButton,
	/// HealthCost and so on.
	/// </summary>
	static readonly string[] upgradeRows = { "Health", "SlowMoRegen", "MaxSlowMoPower", "LessBombs", "GrowthSpeed" };

	/// <summary>
	/// Both builders are registered before the first load, so either scene name already has a
	/// builder when a load asks for it.
	/// </summary>
	public static void Start() {
		Application.levelBuilders["MainMenu"] = buildMainMenu;
		Application.levelBuilders["Gameplay"] = buildGameplay;
		Engine.LoadLevelNow("MainMenu");
	}

	static GameObject make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		// A null parent fails Unity's object test, so the object stays at the scene root.
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	// Placeholder sprites or sounds named name1, name2 and on.
	static T[] named<T>(string name, int count) where T : Object, new() {
		T[] all = new T[count];
		// Numbering starts at 1, so named<Sprite>("Toad3-", 6) gives Toad3-1 through Toad3-6.
		for (int i = 0; i < count; i++) all[i] = new T { name = name + (i + 1) };
		return all;
	}

	static void set(object target, string field, object value) {
		// GetField with only a name finds public fields. A misspelled or non-public name makes it
		// return null, and SetValue then throws.
		target.GetType().GetField(field).SetValue(target, value);
	}

	static Text text(string name, GameObject parent, string value = "") {
		Text t = make(name, parent).AddComponent<Text>();
		// The default empty value makes look print a line that ends after the colon.
		t.text = value;
		return t;
	}

	static GameObject image(string name, GameObject parent, Vector2 size) {
		GameObject go = make(name, parent);
		go.AddComponent<RectTransform>().sizeDelta = size;
		// The sprite takes the object's own name, so look reports such an object as "image Name
		// (Name) fill …" with the size's x as its width.
		go.AddComponent<Image>().sprite = new Sprite { name = name };
		return go;
	}

	static void camera() {
		// At z -10 the camera sits in front of the toad at z 2 and the background at z 10.
		make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}

	// Made with the first scene and kept across loads.
	static void keptObjects() {
		GameObject sound = make("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager.buttonSnd = new AudioClip { name = "Button" };
		// Ten music sources are made, named Music1 to Music10 and placed under the SoundManager
		// object.
		manager.musicArr = new AudioSource[10];
		for (int i = 0; i < manager.musicArr.Length; i++) {
			manager.musicArr[i] = make("Music" + (i + 1), sound).AddComponent<AudioSource>();
		}
		manager.slowMoMusic = make("SlowMoMusic", sound).AddComponent<AudioSource>();
		make("AdManager").AddComponent<AdManager>();
	}

	static void buildMainMenu() {
		// Only the first build of the menu makes the kept objects. On a later return to the menu,
		// Find already sees the SoundManager.
		if (!GameObject.Find("SoundManager")) keptObjects();
		camera();
		make("MainMenu").AddComponent<MainMenu>();
		// These two texts are labels only. A click command reaches MainMenu.play by sending a
		// message to the object named MainMenu, for example "click MainMenu play Survival".
		text("PlayText", null, "Play");
		text("SurvivalText", null, "Survival");
		Transform store = storePopup();
		// The menu's manager gets a reset popup built around the same store prefab that the
		// manager itself holds.
		upgradeManager(make("UpgradeManager"), resetPopup(store), store);
		GameObject enemy1 = image("Enemy1", null, new Vector2(100, 100));
		// Enemy1 is a still menu picture at 300, 500. It has no MoveToPlayer, so it does not fly.
		enemy1.transform.position = new Vector3(300, 500, 0);
		MenuToad toad = menuToad("MenuToad", null);
		toad.tongue = make("Tongue", toad.gameObject).AddComponent<Tongue>();
		// Disabling the tongue stops its per-frame updates. MenuToad.updateDisplay can still call
		// loadingScreenRotate on it directly.
		toad.tongue.enabled = false;
	}

	static MenuToad menuToad(string name, GameObject parent) {
		GameObject go = make(name, parent);
		go.AddComponent<Image>();
		MenuToad toad = go.AddComponent<MenuToad>();
		// updateDisplay reads toadSprites[stage - 1], so these ten sprites cover stages 1 to 10.
		toad.toadSprites = named<Sprite>("ToadStage", 10);
		return toad;
	}

	static UpgradeManager upgradeManager(GameObject go, Transform resetPopup, Transform store) {
		go.AddComponent<AudioSource>();
		UpgradeManager manager = go.AddComponent<UpgradeManager>();
		// Each upgrade table has five levels, and upgradeCosts has five prices. healthIcons sizes
		// its array from the last health entry, 7.
		manager.healthUpgrades = new[] { 3, 4, 5, 6, 7 };
		manager.slowMoRegenSpeedUpgrades = new[] { 50, 75, 100, 125, 150 };
		manager.maxSlowMoUpgrades = new[] { 0.05f, 0.04f, 0.03f, 0.02f, 0.01f };
		manager.lessBombsUpgrades = new[] { 10, 8, 6, 4, 2 };
		manager.growthSpeedUpgrades = new[] { 0.1f, 0.12f, 0.14f, 0.16f, 0.18f };
		manager.upgradeCosts = new[] { 10, 25, 50, 100, 200 };
		manager.confirmResetPopup = resetPopup;
		manager.storePopup = store;
		return manager;
	}

	static Transform storePopup() {
		GameObject store = make("StorePopup");
		store.AddComponent<StoreScreen>();
		text("ScoreCoinText", store);
		// One store prefab is made per scene and shared by every manager and screen built from it.
		return Engine.MakePrefab(store.transform);
	}

	static Transform resetPopup(Transform store) {
		GameObject popup = make("ResetPopup");
		// The popup's own manager gets a null reset popup, so the chain of reset popups stops
		// after one level.
		upgradeManager(popup, null, store);
		popup.AddComponent<DownSizePopup>();
		text("ResetText", popup, "Reset all progress?");
		return Engine.MakePrefab(popup.transform);
	}

	// The upgrade screen: an UpgradeManager of its own and one row per upgrade.
	static ResultsScreen upgradeScreen(Transform store) {
		GameObject screen = make("ResultsScreen");
		ResultsScreen results = screen.AddComponent<ResultsScreen>();
		results.myUpgradeManager = upgradeManager(screen, resetPopup(store), store);
		text("UpgradeScreenCoinText", screen);
		for (int i = 0; i < upgradeRows.Length; i++) {
			UpgradeFull row = make(upgradeRows[i] + "Upgrade", screen).AddComponent<UpgradeFull>();
			row.upgradeID = i;
			row.upgradeText = text(upgradeRows[i] + "Label", row.gameObject).gameObject;
			row.upgradeButton = make(upgradeRows[i] + "BuyButton", row.gameObject);
			row.upgradeButtonText = text(upgradeRows[i] + "Cost", row.upgradeButton).gameObject;
			row.upgradeBarBackground = make(upgradeRows[i] + "BarBackground", row.gameObject);
			// The level bar is an Image, so look reports its fill and its width of 26. The bar
			// background is a bare object, and look prints nothing for it.
			row.upgradeBar = image(upgradeRows[i] + "LevelBar", row.gameObject, new Vector2(26, 12.8f));
		}
		text("WatchAdForCoinsBtnFull", screen, "Watch an ad for coins");
		// Passing the component returns the prefab's ResultsScreen. Its myUpgradeManager later
		// supplies the health table to hud.
		return Engine.MakePrefab(results);
	}

	static Transform toadInfoScreen() {
		GameObject screen = make("ToadInfoScreen");
		ToadInfoScreen info = screen.AddComponent<ToadInfoScreen>();
		make("ScrollView", screen).AddComponent<ScrollRect>();
		text("InfoText", screen);
		text("StageText", screen);
		// Linking the info screen makes updateDisplay show the screen's formDisplaying instead of
		// the best stage.
		menuToad("ToadInfoScreenMenuToad", screen).toadInfoScreen = info;
		return Engine.MakePrefab(screen.transform);
	}

	static Transform enemyInfoScreen() {
		GameObject screen = make("EnemyInfoScreen");
		EnemyInfoScreen info = screen.AddComponent<EnemyInfoScreen>();
		// There is one texture per entry of EnemyInfoSprite.nameTexts, named Creature1 onward, so
		// the picture table follows the length of the name table.
		info.enemySprites = named<Texture>("Creature", EnemyInfoSprite.nameTexts.Length);
		GameObject picture = make("EnemyInfoSprite", screen);
		picture.AddComponent<RawImage>();
		picture.AddComponent<EnemyInfoSprite>().enemyInfoScreen = info;
		text("PopupTitleText", screen);
		text("InfoText", screen);
		text("AmountText", screen);
		return Engine.MakePrefab(screen.transform);
	}

	static Transform settingsScreen(Transform store, ResultsScreen upgrades, Transform toadInfo) {
		GameObject screen = make("SettingsScreen");
		SettingsScreen settings = screen.AddComponent<SettingsScreen>();
		text("SettingsTitle", screen, "Paused");
		settings.storePopup = store;
		settings.upgradeScreen = upgrades.transform;
		settings.enemyInfoScreen = enemyInfoScreen();
		settings.toadInfoScreen = toadInfo;
		make("MusicSlider", screen).AddComponent<Slider>().onValueChanged.AddListener(settings.updateMusicVolume);
		// Each slider's value changes go straight to the matching SettingsScreen handler through
		// its listener.
		make("SfxSlider", screen).AddComponent<Slider>().onValueChanged.AddListener(settings.updateSfxVolume);
		return Engine.MakePrefab(screen.transform);
	}

	static Transform continuePopup() {
		GameObject popup = make("ContinuePopup");
		popup.AddComponent<ContinueScreen>();
		text("ContinueText", popup, "Watch an ad to continue?");
		return Engine.MakePrefab(popup.transform);
	}

	// The end-of-round tally.
	static GameObject evolutionScreen(ResultsScreen upgrades) {
		GameObject screen = make("EvolutionScreen");
		EvolutionScreen tally = screen.AddComponent<EvolutionScreen>();
		tally.upgradeScreen = upgrades.gameObject;
		// The bar starts at zero width, so look prints "width 0" for it until something widens it.
		tally.evolutionBar = image("EvolutionBar", screen, new Vector2(0, 48));
		tally.roll = make("RollSound", screen).AddComponent<AudioSource>();
		tally.term = make("TermSound", screen).AddComponent<AudioSource>();
		tally.coinParticles = make("BonusParticles", screen).AddComponent<ParticleSystem>();
		text("AteText", screen);
		text("TotalAteText", screen);
		text("HeightText2", screen).gameObject.AddComponent<CanvasGroup>();
		text("MaxHeightText", screen).gameObject.AddComponent<CanvasGroup>();
		// The height texts keep the default alpha of 1. ContinueBtnFull starts at alpha 0, so
		// look's visibility test skips it.
		text("ContinueBtnFull", screen, "Continue").gameObject.AddComponent<CanvasGroup>().alpha = 0;
		return Engine.MakePrefab(screen);
	}

	// The first-playthrough tutorial: a chain of screens, each opening the next.
	static TutorialScreen tutorial() {
		string[] pages = { "Tap creatures to eat them and grow.", "Coins buy upgrades.", "Bombs and creatures that reach you hurt." };
		TutorialScreen next = null;
		// Pages are built last first, so each screen's nextScreen already holds the prefab of the
		// page after it. Page 3 gets null, page 2 gets page 3's prefab, and page 1 gets page 2's.
		for (int i = pages.Length; i > 0; i--) {
			TutorialScreen screen = make("TutorialScreen" + i).AddComponent<TutorialScreen>();
			text("TutorialText" + i, screen.gameObject, pages[i - 1]);
			screen.nextScreen = next;
			next = Engine.MakePrefab(screen);
		}
		// The loop ends on page 1, so the first page's prefab is returned.
		return next;
	}

	// A creature, coin or bomb flying at the toad.
	static GameObject flyer(string name, string tag) {
		GameObject go = make(name);
		// The tag picks what a tap does in MoveToPlayer: a Bomb hurts the toad and an Enemy is
		// eaten. Coins are recognised by their Coin component instead, so the coin passes
		// "Untagged".
		go.tag = tag;
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		// With zero gravity, MoveToPlayer's position steps are the only motion.
		go.AddComponent<Rigidbody2D>().gravityScale = 0;
		// Unity delivers OnMouseDown only to objects with a collider, so this collider is what
		// lets a tap reach MoveToPlayer.
		go.AddComponent<CircleCollider2D>();
		go.AddComponent<MoveToPlayer>();
		return go;
	}

	static Transform enemy() {
		GameObject shard = make("EnemyParticle");
		shard.AddComponent<SpriteRenderer>();
		shard.AddComponent<Rigidbody2D>();
		shard.AddComponent<EnemyParticle>();
		GameObject creature = flyer("Enemy", "Enemy");
		// The shard prefab is made first so that the creature prefab can hold it as deathParticle.
		creature.AddComponent<Enemy>().deathParticle = Engine.MakePrefab(shard.transform);
		return Engine.MakePrefab(creature.transform);
	}

	static GameObject coin() {
		GameObject particles = make("CoinParticles");
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<deleteParticleWhenDone>();
		GameObject coin = flyer("Coin", "Untagged");
		// coinParticles is typed ParticleSystem, so the prefab is made from that component, not
		// from the GameObject.
		coin.AddComponent<Coin>().coinParticles = Engine.MakePrefab(particles.GetComponent<ParticleSystem>());
		return Engine.MakePrefab(coin);
	}

	static Toad makeToad() {
		GameObject explosion = make("Explosion");
		explosion.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Explosion" };
		explosion.AddComponent<AudioSource>();
		explosion.AddComponent<Explosion>();
		GameObject go = make("Toad");
		// Behind the flyers, so a tap reaches them first.
		go.transform.position = new Vector3(0, 0, 2);
		go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		make("Mouth", go);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		// The 0.1 scale shrinks the collider as well: worldRadius is 5 × 0.1 = 0.5.
		go.AddComponent<CircleCollider2D>().radius = 5;
		go.AddComponent<ToadCollision>();
		Toad toad = go.AddComponent<Toad>();
		// This fills spriteArrForm1 to spriteArrForm10 by name with six sprites each, for example
		// Toad7-1 to Toad7-6.
		for (int n = 1; n <= 10; n++) set(toad, "spriteArrForm" + n, named<Sprite>("Toad" + n + "-", 6));
		toad.hurtToadSprites = named<Sprite>("HurtToad", 10);
		toad.hurtSounds = named<AudioClip>("Hurt", 3);
		toad.explosion = Engine.MakePrefab(explosion.transform);
		toad.heart = image("Heart", null, new Vector2(48, 48)).AddComponent<AnimatedUI>();
		return toad;
	}

	static void creatureTables(GameController controller) {
		for (int n = 1; n <= 10; n++) {
			// All six tables of a stage share this one count, so an index that is valid in one of
			// them is valid in all. The path and volume tables start as all zeros.
			int count = creatureCounts[n - 1];
			set(controller, "level" + n + "Sprites", named<Sprite>("Creature" + n + "-", count));
			set(controller, "level" + n + "HurtEnemies", named<Sprite>("HurtCreature" + n + "-", count));
			set(controller, "level" + n + "EnemyParticles", named<Sprite>("Shard" + n + "-", count));
			set(controller, "level" + n + "EnemySounds", named<AudioClip>("Creature" + n + "-", count));
			set(controller, "level" + n + "EnemyPaths", new int[count]);
			set(controller, "level" + n + "EnemySoundVolumes", new float[count]);
		}
	}

	// Health icons: icon i shows while the toad may have i health, so there is one more than the
	// largest health.
	static Transform[] healthIcons(int[] healthUpgrades) {
		// The length is the last entry plus one, which assumes the table is ascending. For {3, 4,
		// 5, 6, 7} this gives 8 icons, HealthIcon0 to HealthIcon7.
		Transform[] icons = new Transform[healthUpgrades[healthUpgrades.Length - 1] + 1];
		for (int i = 0; i < icons.Length; i++) {
			icons[i] = image("HealthIcon" + i, null, new Vector2(48, 48)).transform;
			// Icon 0 always starts inactive. Icons 1 to GameStats.maxHealth start active, so while
			// maxHealth is still 0, none of them show.
			icons[i].gameObject.SetActive(i > 0 && i <= GameStats.maxHealth);
		}
		return icons;
	}

	static void buildGameplay() {
		camera();
		GameObject go = make("GameController");
		go.AddComponent<AudioSource>();
		GameController controller = go.AddComponent<GameController>();
		controller.coinChance = 20;
		controller.slowSoundAmount = 0.6f;
		controller.coinSound = new AudioClip { name = "Coin" };
		creatureTables(controller);
		// prefabs must run before hud, because hud reads the upgrade screen's manager that prefabs
		// stores on the controller.
		prefabs(controller);
		playfield(controller);
		hud(controller);
	}

	static void prefabs(GameController controller) {
		Transform store = storePopup();
		controller.upgradeScreen = upgradeScreen(store);
		controller.toadInfoScreen = toadInfoScreen().gameObject;
		// The upgrade and info screens are built before the settings screen, which receives both.
		// All three share one store prefab.
		controller.settingsScreen = settingsScreen(store, controller.upgradeScreen, controller.toadInfoScreen.transform);
		controller.evolutionScreen = evolutionScreen(controller.upgradeScreen);
		controller.continuePopup = continuePopup();
		controller.tutorialScreen = tutorial();
		controller.enemy = enemy();
		controller.coin = coin();
		// The bomb prefab is a plain flyer tagged Bomb, with no script beyond MoveToPlayer.
		controller.bomb = Engine.MakePrefab(flyer("Bomb", "Bomb").transform);
	}

	// The background, the toad and its tongue.
	static void playfield(GameController controller) {
		GameObject background = make("Background");
		background.transform.position = new Vector3(0, 0, 10);
		Background stages = background.AddComponent<Background>();
		stages.backgrounds = named<Sprite>("Background", 10);
		// The renderer starts on the first stage's sprite, Background1.
		background.AddComponent<SpriteRenderer>().sprite = stages.backgrounds[0];
		controller.background = background.transform;
		SpriteRenderer slowMo = make("SlowMoBackground").AddComponent<SpriteRenderer>();
		slowMo.sprite = new Sprite { name = "SlowMoBackground" };
		// The slow-motion background starts with its renderer off, so look skips it.
		slowMo.enabled = false;
		Toad toad = makeToad();
		controller.toad = toad.transform;
		Tongue tongue = make("Tongue").AddComponent<Tongue>();
		tongue.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Tongue" };
		tongue.gameObject.AddComponent<AudioSource>();
		// The tongue is given the Toad component itself, not the Toad object's transform that the
		// controller holds.
		tongue.toad = toad;
		tongue.tongueSounds = named<AudioClip>("Tongue", 3);
		controller.tongue = tongue.transform;
	}

	static void hud(GameController controller) {
		controller.coinUI = text("CoinText", null).gameObject.AddComponent<AnimatedUI>();
		controller.growUI = make("HeightAnimatedUI").AddComponent<AnimatedUI>();
		text("HeightText", controller.growUI.gameObject, "0.1m");
		Text notification = text("Notification", null);
		// The notification starts disabled. showNotification enables it, and its Update hides it
		// again after showTime.
		notification.enabled = false;
		notification.gameObject.AddComponent<Notification>();
		image("ClockBtn", null, new Vector2(96, 96));
		image("HealthBar", null, new Vector2(354.4f, 48));
		controller.bombUI = healthIcons(controller.upgradeScreen.myUpgradeManager.healthUpgrades);
		// Alpha 0 keeps this tutorial text out of look's output until its CanvasGroup alpha is
		// raised.
		text("TutorialSlowmoBackground", null, "Too many! Tap the clock to slow time.").gameObject.AddComponent<CanvasGroup>().alpha = 0;
		GameObject upgradeTutorial = text("TutorialUpgradeBackground", null, "You have coins: tap upgrade.").gameObject;
		// This CanvasGroup keeps the default alpha of 1, so, unlike the slow-motion tutorial, this
		// text starts visible.
		upgradeTutorial.AddComponent<CanvasGroup>();
		upgradeTutorial.AddComponent<TutorialUpgrade>();
	}
}
