/*
 * Builds each scene on demand. Install resets the engine, hands it the build order and registers
 * Build, which the engine calls with a scene name when a load comes due. Build dispatches to one
 * builder per screen: "Level 1" and "Endless_Level" share Level, and any other name builds
 * nothing. Builders create objects with Make, Label and Root and fill script fields directly. The
 * engine's building flag is set while a builder runs, so Awake and OnEnable wait until the whole
 * scene exists and every field is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that Unity would load, built in code with the objects, names, tags, components and
/// fields that their scripts use. Art is left out: materials and sprites are blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Order matters: LoadLevel(int) and loadedLevel index this list, so index 0 is "MainMenu" and
	/// index 4 is "Level 1".
	/// </summary>
	public static readonly List<string> BuildOrder = new List<string> {
		"MainMenu", "BusSelectionScene", "LevelSelectionScroll", "Loading", "Level 1",
		"Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10",
		"Endless_Level"
	};

	/// <summary>
	/// Handed to the store object's SKUS list in MainMenu; all three are non-consumable.
	/// </summary>
	public static readonly SKU[] Products = {
		new SKU { ID = "com.vg.offroadtouristlimodriver.removeads", productType = SKU.ProductType.NonConsumableProduct },
		new SKU { ID = "com.vg.offroadtouristlimodriver.unlock_all", productType = SKU.ProductType.NonConsumableProduct },
		new SKU { ID = "com.vg.touristbusoffroad.unlockall", productType = SKU.ProductType.NonConsumableProduct }
	};

	/// <summary>The XP each of the five buses costs.</summary>
	public static readonly int[] BusCosts = { 0, 2000, 5000, 9000, 15000 };

	/// <summary>Makes Unity's part start: the scenes in build order, built by this class.</summary>
	public static void Install()
	{
		// Reset clears objects, timers, time and the log, but not PlayerPrefs, so saved XP and
		// unlocks outlive an Install.
		Engine.Reset();
		Engine.scenesInBuild = BuildOrder;
		Engine.sceneBuilder = Build;
	}

	public static void Build(string scene)
	{
		// A name with no case, such as "Level3", still unloads the old scene but builds nothing,
		// leaving only objects kept by DontDestroyOnLoad.
		switch (scene) {
		case "MainMenu": MainMenu(); break;
		case "BusSelectionScene": BusSelection(); break;
		case "LevelSelectionScroll": LevelSelection(); break;
		case "Loading": Loading(); break;
		case "Level 1":
		case "Endless_Level": Level(); break;
		}
	}

	/// <summary>
	/// The parent is set before SetActive, so activeInHierarchy already counts it; during a build
	/// SetActive wakes no scripts.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		// A Text component on a new child of parent, holding the given text, which is empty by
		// default.
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>A screen root: the scripts on it play the root's AudioSource.</summary>
	static GameObject Root(string name, bool active = true)
	{
		GameObject root = Make(name, null, active);
		// Scripts on the root reach this through their audio shortcut, which would be null without
		// it.
		root.AddComponent<AudioSource>();
		return root;
	}

	static void MainMenu()
	{
		GameObject menu = Root("Main Menu");
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		// The music prefab waits in an inactive holder, so Find("Music") only sees the copy.
		script.music = Make("Music", Make("Prefabs", null, false));
		// The tag serves FindGameObjectWithTag, which also skips inactive objects, so the prefab
		// stays unseen there too.
		script.music.tag = "Music";
		script.music.AddComponent<AudioSource>();
		script.removeAdsButton = Make("Remove Ads Button", menu);
		GameObject store = Make("Store");
		// PELDERIXInAppPurchases.instance is set only by Awake, which runs after this builder
		// returns.
		store.AddComponent<PELDERIXInAppPurchases>().SKUS.AddRange(Products);
		store.AddComponent<EvnotorStore>();
	}

	static void BusSelection()
	{
		GameObject screen = Root("Bus Selection");
		BusSelectionScript script = screen.AddComponent<BusSelectionScript>();
		script.buses = Make("Buses", screen);
		for (int i = 1; i <= 5; i++)
			Make("Bus " + i, script.buses).transform.localPosition = new Vector3(155f * (i - 1), 0f, 0f);
		script.rightButton = Make("Right Button", screen);
		script.leftButton = Make("Left Button", screen);
		script.backButton = Make("Back Button", screen);
		script.unlockAllButton = Make("Unlock All Button", screen);
		script.watchVideoButton = Make("Watch Video Button", screen);
		script.lockedImg = Make("Locked Image", screen);
		script.XPText = Label("XP Text", screen);
		script.costText = Label("Cost Text", screen);
		// The script gets this same array, not a copy, so a change through script.cost shows in
		// BusCosts for later loads.
		script.cost = BusCosts;
	}

	static void LevelSelection()
	{
		GameObject screen = Root("Level Selection");
		LevelSelectionScript script = screen.AddComponent<LevelSelectionScript>();
		// Button N of each panel is child N-1, and its first child is the lock.
		foreach (string panel in new[] { "Levels", "Levels2" }) {
			// Two panels of ten buttons, each button with one child named Lock.
			GameObject levels = Make(panel, screen);
			for (int i = 1; i <= 10; i++)
				Make("Lock", Make("Level " + i, levels));
		}
		// Both full level panels start hidden.
		script.allLevelsObject = Make("All Levels", screen, false);
		script.allLevelsObject2 = Make("Challenging Levels", screen, false);
		script.LevelsObject = Make("Levels Button", screen);
		script.ChallengingLevels = Make("Challenging Levels Button", screen);
		script.endlessLevelObject = Make("Endless Button", screen);
		script.endlessLevelLockedObject = Make("Endless Lock", screen);
		script.endlessDialoug = Make("Endless Dialog", screen, false);
		script.UnlockAll = Make("Unlock All Button", screen);
		script.watchAdsButton = Make("Watch Ads Button", screen);
	}

	static void Loading()
	{
		GameObject loading = Make("Loading");
		LoadingScript script = loading.AddComponent<LoadingScript>();
		script.x = 380f;
		script.y = 300f;
		script.width = 200f;
		script.height = 40f;
		for (int i = 0; i < 3; i++)
			Make("Block " + i, loading);
		GameObject background = Make("Loading Background");
		// The background fills 960 × 640, the screen size that Engine.Reset sets.
		background.AddComponent<GUITexture>().pixelInset = new Rect(0f, 0f, 960f, 640f);
		background.AddComponent<MultiresolutionObject>();
	}

	/// <summary>"Level 1": every level is played in it, set up by "Selected Level".</summary>
	static void Level()
	{
		GameObject bus = Make("Bus");
		bus.tag = "Bus";
		// Nothing is simulated here: trigger messages reach the bus only through SendMessage from
		// the host.
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<Collider>();
		ShowSelectedBusScript show = bus.AddComponent<ShowSelectedBusScript>();
		show.textures = Make("Bus Textures", bus).transform;
		show.levels = Make("Level Objects").transform;
		show.spawns = Make("Spawn Points").transform;
		// Ten levels share this scene. Each gets a hidden level object and a spawn point, but only
		// five textures exist, one per bus. Spawn i sits at (100i, 40, 0), turned 30i degrees
		// about y: spawn 3 is at (300, 40, 0) and 90°. The parent stays at the origin, so local
		// and world values match.
		for (int i = 1; i <= 10; i++) {
			if (i <= 5)
				Make("Texture " + i, show.textures.gameObject, false);
			Make("Level Object " + i, show.levels.gameObject, false);
			Transform spawn = Make("Spawn " + i, show.spawns.gameObject).transform;
			spawn.localPosition = new Vector3(100f * i, 40f, 0f);
			spawn.localEulerAngles = new Vector3(0f, 30f * i, 0f);
		}
		Make("Main Camera");
		Make("Road").AddComponent<Collider>();
		GameObject stand = Make("Bus Stand");
		stand.transform.position = new Vector3(500f, 0f, 800f);
		// Stand Target has no local offset, so it sits at the stand's (500, 0, 800).
		Make("Stand Target", stand).AddComponent<Collider>();
		stand.AddComponent<RotationScript>();
		// Created inactive, so GameObject.Find misses it until a script turns it on.
		GameObject animatedCamera = Make("Animated Camera", null, false);
		animatedCamera.AddComponent<Animator>();

		// One inactive dialog is the game-over target of GameFailScript, TimerScript,
		// PlayerHealthScript, DestroyOnDrop and FallenCarTest.
		GameObject gameOver = Root("Game Over", false);
		GameFailScript fail = gameOver.AddComponent<GameFailScript>();
		fail.objText = Label("Objective Text", gameOver);
		fail.dialog = gameOver;

		GameObject hud = Root("HUD");
		GameObject controls = Make("Controls", hud);
		ControlShiftScript shift = controls.AddComponent<ControlShiftScript>();
		shift.Buttons = Make("Buttons", controls);
		shift.Steering = Make("Steering", controls);
		shift.sbuttons = new Sprite { name = "Buttons Sprite" };
		shift.ssteering = new Sprite { name = "Steering Sprite" };
		GameObject shiftButton = Make("Shift Button", controls);
		shift.sbutton = shiftButton.AddComponent<Button>();
		shiftButton.AddComponent<Image>();
		// Controls and the pause button form one array shared by PauseScript and DestroyOnDrop;
		// GameCompleteScript's Items repeat both and add the timer label.
		GameObject[] control = { controls, Make("Pause Button", hud) };
		hud.AddComponent<GamePlayScript>().objText = Label("Objective Text", hud);
		TimerScript timer = hud.AddComponent<TimerScript>();
		timer.timerText = Label("Timer Text", hud);
		timer.gameOverDialog = gameOver;
		hud.AddComponent<TimeEnable_Disable>().timeBg = Make("Time Background", hud);
		PauseScript pause = Make("Pause Menu", hud, false).AddComponent<PauseScript>();
		pause.Control = control;
		GameObject health = Make("Health", hud);
		health.AddComponent<AudioSource>();
		PlayerHealthScript healthScript = health.AddComponent<PlayerHealthScript>();
		healthScript.healthBar = Make("Health Bar", health).transform;
		// The health bar starts at zero width along x.
		healthScript.healthBar.localScale = new Vector3(0f, 1f, 1f);
		healthScript.gameOverDialog = gameOver;
		GameObject meter = Make("Parking Meter", hud);
		meter.AddComponent<ParkingFiller>().FillerImage = meter.AddComponent<Image>();
		GameObject mission = Make("Mission Text", hud);
		mission.AddComponent<AudioSource>();
		mission.AddComponent<TextAnimation>().MyText = Label("Mission Label", mission, "Drive safely!");
		GameObject tutorial = Make("Tutorial", hud);
		tutorial.AddComponent<Animator>();
		CanvasAnimation slide = tutorial.AddComponent<CanvasAnimation>();
		slide.comeOut = Make("Come Out", tutorial);
		// Come Out starts shown and Come In hidden.
		slide.comeIn = Make("Come In", tutorial, false);

		// Created inactive: its scripts wake only when something activates it.
		GameObject complete = Root("Level Complete", false);
		GameCompleteScript done = complete.AddComponent<GameCompleteScript>();
		done.objText = Label("Objective Text", complete);
		done.xpText = Label("XP Text", complete);
		done.Items = new[] { controls, control[1], timer.timerText.gameObject };
		done.rateUsDialog = Make("Rate Us", complete, false);
		done.rateUsDialog.AddComponent<RateusScript>();

		// These are added last so their fields can point at objects made above. They still run
		// before the HUD scripts each frame, because the engine walks objects in creation order
		// and the bus came first.
		BusCollisionScript collision = bus.AddComponent<BusCollisionScript>();
		collision.animatedCamera = animatedCamera;
		DestroyOnDrop drop = bus.AddComponent<DestroyOnDrop>();
		drop.DeathSound = Make("Death Sound");
		drop.gameOverDialog = gameOver;
		drop.Control = control;
		bus.AddComponent<FallenCarTest>().gameOverDialog = gameOver;

		GameObject world = Make("Environment");
		DayNightChange22 sky = world.AddComponent<DayNightChange22>();
		sky.mat1 = new Material { name = "Day Sky" };
		sky.mat2 = new Material { name = "Evening Sky" };
		sky.mat3 = new Material { name = "Night Sky" };
		sky.environ1 = Make("Environment 1", world);
		sky.environ2 = Make("Environment 2", world, false);
		sky.Destinationlevel2 = Make("Destination 2", world, false);
		sky.Destinationlevel3 = Make("Destination 3", world, false);
		sky.Destinationlevel4 = Make("Destination 4", world, false);
		sky.Destinationlevel5 = Make("Destination 5", world, false);
		sky.Destinationlevel6 = Make("Destination 6", world, false);
		sky.lig = Make("Directional Light").AddComponent<Light>();
		EnableDestLevels destinations = world.AddComponent<EnableDestLevels>();
		// These are the same objects as the sky's Destinationlevel2 and 3, so both scripts act on
		// one pair.
		destinations.d2 = sky.Destinationlevel2;
		destinations.d3 = sky.Destinationlevel3;

		GameObject passenger = Make("Passenger");
		// The passenger stands 10 units short of the stand in z; target1 is 10 units further along
		// -x.
		passenger.transform.position = new Vector3(500f, 40f, 790f);
		PassengerSpawnLookatScript look = passenger.AddComponent<PassengerSpawnLookatScript>();
		look.target = stand.transform;
		look.destination6 = Make("Passenger Stop 6", null, false);
		Make("target1").transform.position = new Vector3(490f, 40f, 790f);
		GameObject dropZone = Make("Passenger Drop");
		dropZone.AddComponent<Collider>();
		dropZone.AddComponent<DestoryPassenger>();
		// The map camera holds the bus's Transform itself, so it reads the bus's current position.
		Make("Map Camera").AddComponent<MapCameraScript>().bus = bus.transform;
	}
}
