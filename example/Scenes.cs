// The example host's scenes: scene files are not written, so each scene is built here in code,
// with just the objects and fields that the scripts in src/ look up or bind. Art and sounds are
// blank named placeholders. Nothing here is game logic: the scripts do all that a run shows.
using UnityEngine;

/// <summary>
/// Each builder method below runs when its name is loaded. Later lookups depend on the objects it
/// creates and the names it gives them: scripts call GameObject.Find("Main Camera"),
/// "musicmanager", "flasher" and "gameovermenu", and Host's click and touch commands find objects
/// by name, so renaming any of these breaks those lookups.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Host.Start calls this after Engine.Reset and before Engine.Load("loader"), so the scene
	/// names exist before the first load asks for one.
	/// </summary>
	public static void Register () {
		Engine.AddScene("loader", LoaderScene);
		Engine.AddScene("menu", MenuScene);
		Engine.AddScene("game", GameScene);
		Engine.AddScene("credits", CreditsScene);
	}

	/// <summary>
	/// The position is set as localPosition after parenting, so x, y and z are offsets from the
	/// parent. With no parent they are world coordinates. For example, a button made at (0, 3)
	/// under a page at (0, 0) under NGUICamera at (0, 50, -10) ends up at world (0, 53, -10).
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each call makes a separate texture object that carries the given name. That name is what
	/// Host's show command prints for a UITexture.
	/// </summary>
	static Texture2D Tex (string name) { return new Texture2D(name); }

	static AudioClip Clip (string name) { return new AudioClip(name); }

	/// <summary>
	/// The result has the same order and length as the names. Scripts step through such arrays by
	/// index. In playercontrols, for example, runFrameTime 0.1 at Time.time 0.35 gives (int)3.5 % 2
	/// = 1, which selects "run1_new".
	/// </summary>
	static Texture2D[] Texs (params string[] names) { return System.Array.ConvertAll(names, Tex); }

	/// <summary>
	/// The texture goes on the Renderer's material, which is where playercontrols swaps running and
	/// jumping frames on the standing sprite.
	/// </summary>
	static GameObject Sprite (string name, GameObject parent, string texture, float x = 0, float y = 0, float z = 0) {
		GameObject go = Make(name, parent, x, y, z);
		go.AddComponent<Renderer>().material.mainTexture = Tex(texture);
		return go;
	}

	/// <summary>
	/// The size is in local units, so the object's scale stretches it. The z depth of 1 keeps every
	/// box overlapping on the single play plane. A trigger box only reports contacts, while a solid
	/// box blocks.
	/// </summary>
	static GameObject Box (GameObject go, float width, float height, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// A kinematic body is moved only by its script. A non-kinematic body without gravity keeps the
	/// velocity that its script sets.
	/// </summary>
	static Rigidbody Body (GameObject go, bool kinematic, bool gravity) {
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		body.useGravity = gravity;
		return body;
	}

	static GameObject Label (string name, GameObject parent, string text, float x = 0, float y = 0) {
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	static UITexture Widget (string name, GameObject parent, string texture, float x = 0, float y = 0) {
		UITexture widget = Make(name, parent, x, y).AddComponent<UITexture>();
		widget.mainTexture = Tex(texture);
		return widget;
	}

	/// <summary>
	/// Each named child is stacked one unit below the one before it, at y = 3 - i. With six names,
	/// "play" sits at y 3 and "quit" at y -2.
	/// </summary>
	static void Buttons (GameObject page, params string[] names) {
		for (int i = 0; i < names.Length; i++) Make(names[i], page, 0, 3 - i);
	}

	/// <summary>
	/// Host.ScreenPoint walks up from a clicked object to the first Camera it finds. Objects placed
	/// under a camera made here are therefore projected through that camera.
	/// </summary>
	static GameObject CameraObject (string name, float x, float y, float z) {
		GameObject go = Make(name, null, x, y, z);
		go.AddComponent<Camera>();
		return go;
	}

	/// <summary>
	/// The overlay begins at alpha 0.5, which Host's show prints as "alpha 0.50". It is named
	/// "flasher" because playercontrols.Die finds it by that name.
	/// </summary>
	static flasher Flasher (GameObject ui) {
		UITexture overlay = Widget("flasher", ui, "flash");
		overlay.color = new Color(1, 1, 1, 0.5f);
		return overlay.gameObject.AddComponent<flasher>();
	}

	/// <summary>
	/// Host loads this scene first. The object named "musicmanager" is what
	/// platformspawner.BeginLevel looks up to change tracks.
	/// </summary>
	static void LoaderScene () {
		Make("loader").AddComponent<loader>();
		// fVersion stays off: this is the free version.
		Make("Version").AddComponent<Version>();
		GameObject music = Make("musicmanager");
		// Both audio sources start at half volume.
		music.AddComponent<AudioSource>().volume = 0.5f;
		music.AddComponent<AudioSource>().volume = 0.5f;
		// There are four tracks, one for the start and one for each of the ChangeTrack_2, _3 and
		// _4 calls that platformspawner makes on reaching levels 1, 2 and 3.
		music.AddComponent<musicmanager>().music = new[] { Clip("track_1"), Clip("track_2"), Clip("track_3"), Clip("track_4") };
		Make("MobileNoSleepOut").AddComponent<MobileNoSleepOut>();
	}

	/// <summary>
	/// The menu camera sits at y 50, so every page under it is 50 units above the world origin.
	/// </summary>
	static void MenuScene () {
		GameObject ui = CameraObject("NGUICamera", 0, 50, -10);
		ui.AddComponent<UICamera>();
		GameObject main = Make("mainMenu", ui), options = Make("optionsMenu", ui), shop = Make("shopMenu", ui), training = Make("trainingMenu", ui);
		Buttons(main, "play", "options", "shop", "training", "credits", "quit");
		Buttons(options, "musicControl", "resetScore", "back");
		Buttons(shop, "buttonHeart", "buttonWand", "buttonHand", "buttonRing", "buttonPipe", "buttonKey", "back");
		Buttons(training, "level_1", "level_2", "level_3", "level_4", "back");
		// The label sits at y -4, below the lowest main-menu button at y -2.
		GameObject high = Label("highscore", main, "", 0, -4);
		high.AddComponent<highscore>();

		// Inactive pages cannot be found by GameObject.Find, so the menu script receives direct
		// references to all four pages and their labels.
		GameObject menuObj = Make("menu");
		menuObj.AddComponent<AudioSource>();
		menu script = menuObj.AddComponent<menu>();
		script.menuObj = main;
		script.optionsObj = options;
		script.shopObj = shop;
		script.trainingObj = training;
		// These three labels sit at y 4, 5 and 6, above the options buttons, which span y 3 down
		// to 1.
		script.guiControl = Label("guiControl", options, "", 0, 4).transform;
		script.touchControl = Label("touchControl", options, "", 0, 5).transform;
		script.difficultyControl = Label("difficultyMode", options, "", 0, 6).transform;
		script.moneyAmountObj = Label("money", shop, "", 4, 4);
		script.descriptionObj = Label("description", shop, "", 4, 0);
		script.buyButtonObj = Label("buyButton", shop, "", 4, -2);
		script.fullVersionObj = Label("fullVersion", shop, "ONLY IN THE FULL VERSION", 4, -4);
		script.highScoreObj = high;
		script.explosionSound = Clip("explosion");
		// The three pages are switched off only after all their children and fields are bound. At
		// load, only the main page's buttons are reachable by name. The button named "back" exists
		// on all three hidden pages.
		options.SetActive(false);
		shop.SetActive(false);
		training.SetActive(false);

		Make("Shop").AddComponent<Shop>();
		Flasher(ui);
	}

	/// <summary>
	/// No object in this scene carries a Camera, so Host.ScreenPoint uses Camera.main or, failing
	/// that, the screen centre.
	/// </summary>
	static void CreditsScene () {
		Credits credits = Make("Credits").AddComponent<Credits>();
		credits.countdownText = Label("countdown", null, "", 0, 2);
		credits.creditsText = Label("creditsText", null, "", 0, 0);
		credits.musicObj = Make("music").AddComponent<AudioSource>();
		credits.musicObj.clip = Clip("credits");
		UITexture flash = Widget("flash", null, "flash");
		credits.flashObj = flash.gameObject;
		credits.lightObj_1 = Make("light_1", null, -5, 5);
		credits.lightObj_2 = Make("light_2", null, 0, 5);
		credits.lightObj_3 = Make("light_3", null, 5, 5);
		// Each of the three credit lights gets its own Light component.
		foreach (GameObject light in new[] { credits.lightObj_1, credits.lightObj_2, credits.lightObj_3 }) light.AddComponent<Light>();
		credits.archer_1 = Sprite("archer", null, "archer_0", -3, -2);
		credits.ghost_1 = Sprite("ghost_1", null, "ghost", 2, 3);
		credits.ghost_2 = Sprite("ghost_2", null, "ghost", 4, 4);
		credits.monkey = Sprite("monkey", null, "monkey", -12, -2);
		credits.spcMonster = Sprite("monster", null, "monster", 12, -6);
	}

	/// <summary>
	/// The run: the ground's top is at y -2.5 and the player starts at x 0; segments follow from
	/// x 8 on. Prefabs are kept under an inactive "prefabs" object, out of the running scene.
	/// </summary>
	static void GameScene () {
		// With this gravity and playercontrols' jumpSpeed of 12, a jump rises 12²/(2·30) = 2.4
		// units and lasts 2·12/30 = 0.8 s before landing back at the same height.
		Physics.gravity = new Vector3(0, -30, 0);
		GameObject prefabs = Make("prefabs");
		prefabs.SetActive(false);

		GameObject ui = CameraObject("NGUICamera", 0, 50, -10);
		ui.AddComponent<UICamera>();
		// The GUI node groups the in-game overlay under the UI camera, so Host projects clicks on
		// it through that camera.
		GameObject gui = Make("GUI", ui);
		gui.AddComponent<MouseCursorDraw>();
		// The score label gets its own AudioSource, which plays the gameOverSound assigned to it.
		GameObject scoreObj = Label("score", gui, "", -2, 4.5f);
		scoreObj.AddComponent<AudioSource>();
		scoreObj.AddComponent<score>().gameOverSound = Clip("gameover");
		Label("highscore", gui, "", 2, 4.5f).AddComponent<highscore>();
		// The hearts array has seven slots, each 0.6 to the right of the last. heart_1 sits at
		// local x 0 and heart_7 at x 3.6 under LifeHearts.
		GameObject heartsObj = Make("LifeHearts", gui, 0, 4);
		LifeHearts hearts = heartsObj.AddComponent<LifeHearts>();
		hearts.heartTex = Tex("heart");
		hearts.heartBlackTex = Tex("heart_black");
		hearts.hearts = new GameObject[7];
		for (int i = 0; i < 7; i++) hearts.hearts[i] = Widget("heart_" + (i + 1), heartsObj, "heart", i * 0.6f).gameObject;
		InterfacePosition position = heartsObj.AddComponent<InterfacePosition>();
		position.gui = ui;
		position.xPosition = 0.5f;
		GameObject controls = Make("mobilecontrolgui", gui);
		mobilecontrolgui arrows = controls.AddComponent<mobilecontrolgui>();
		// There are three arrow sets. Their "up" arrows sit at y -2, -1.5 and -1, and all three
		// "down" arrows sit at y -4. The names "up" and "down" are what playercontrols compares
		// with UICamera.hoveredObject.name on a touch, and Host's touch command sets that field.
		for (int i = 0; i < 3; i++) {
			arrows.gui[i] = Make("arrows_" + (i + 1), controls);
			Widget("up", arrows.gui[i], "arrow_up", 6, -2 + i * 0.5f);
			Widget("down", arrows.gui[i], "arrow_down", 6, -4);
		}
		Label("HelpDown", ui, "", 0, 2).AddComponent<InGameHelp>();

		// The game-over text, its buttons and the new-highscore text are children of the flasher.
		// They start hidden and are reached through flasher's fields. "gameovermenu" is the name
		// playercontrols.Die looks up.
		flasher flash = Flasher(ui);
		flash.gameOverText = Label("gameOverText", flash.gameObject, "GAME OVER");
		Make("retry", flash.gameOverText, -3, -1);
		Make("menu", flash.gameOverText, 3, -1);
		Make("gameovermenu", flash.gameOverText).AddComponent<gameovermenu>();
		flash.gameOverText.SetActive(false);
		flash.highscoreText = Label("newHighscore", flash.gameObject, "NEW HIGHSCORE!", 0, 1);
		flash.highscoreText.SetActive(false);
		flash.scoreObj = scoreObj;

		// The pause menu and its backdrop are created and then hidden. PauseGame holds references
		// to both because hidden objects cannot be found by name.
		PauseGame pause = Make("PauseGame", ui).AddComponent<PauseGame>();
		pause.pauseObj = Make("pauseMenu", ui);
		Make("CONTINUE", pause.pauseObj, -3, 0);
		Make("MENU", pause.pauseObj, 3, 0);
		pause.pauseObj.SetActive(false);
		pause.backObj = Widget("pauseBack", ui, "pause_back").gameObject;
		pause.backObj.SetActive(false);

		// The player stays at the root of the scene. The prefabs argument is used only to park the
		// weapon's shot prefabs.
		PlayerObject(prefabs);

		// The name "Main Camera" is what platformspawner.Start and playercontrols.Start look up.
		// The MainCamera tag is what Camera.main selects. The camera's body has no gravity and
		// moves at the speed that playercontrols passes to cameravelocity.
		GameObject cam = CameraObject("Main Camera", 5, 0, -10);
		cam.tag = "MainCamera";
		Body(cam, false, false);
		cam.AddComponent<cameravelocity>();

		GameObject texturesObj = Make("globalTextures");
		// There are four tile sets, one per level index 0 to 3. platformspawner.BeginLevel writes
		// the level into GlobalTextures.globalTexturesNum.
		texturesObj.AddComponent<GlobalTextures>().textures = Texs("tiles_0", "tiles_1", "tiles_2", "tiles_3");
		// At z 5 the background lies behind the play plane. BeginLevel shows background 0 on
		// levels 0 and 1 and background 1 after that.
		BackgroundManager background = Sprite("BackgroundManager", null, "background_0", 0, 0, 5).AddComponent<BackgroundManager>();
		background.textures = Texs("background_0", "background_1");
		Make("Cheats").AddComponent<Cheats>();
		// The start floor is centred at x -8 and scaled to 32, so it spans x -24 to 8. That meets
		// the first segment, which platformspawner places at x 8.
		Ground(null, "startGround", -8, 32);
		LavaObjects(prefabs);

		// A single boss-fireball prefab is shared by EndGameSpawn and the eye boss.
		GameObject fireballBoss = BossShot(prefabs);
		GameObject endGame = Make("EndGameSpawn");
		endGame.AddComponent<EndGameSpawn>().fireball = fireballBoss;
		// EndGameSpawn stays off until platformspawner.BeginLevel reaches level 3.
		endGame.SetActive(false);

		// The spawner's position sets where the first segment goes, x 8, and the height of every
		// segment.
		platformspawner spawner = Make("platformspawner", null, 8).AddComponent<platformspawner>();
		spawner.endGameSpawn = endGame;
		spawner.background = background;
		// The treasure prefabs are built once and shared by every segment that references them.
		Treasures treasures = new Treasures(prefabs);
		GameObject particles = Make("particles", prefabs);
		particles.AddComponent<AutoDestroy>();
		// Random.Range with integer bounds excludes the upper bound, so each of these seven
		// segments can be chosen.
		spawner.platforms = new[] {
			ArcherSegment(prefabs, treasures), AssassinSegment(prefabs, treasures, particles), GhostSegment(prefabs, treasures),
			BlobSegment(prefabs), LizardSegment(prefabs, particles), TrapSegment(prefabs), GapSegment(prefabs)
		};
		// The index here is the level. The chest boss closes level 0, the death boss level 1 and
		// the eye boss level 2, each as the ninth segment of its level.
		spawner.bossPlatforms = new[] {
			ChestBossSegment(prefabs, treasures), DeathBossSegment(prefabs, particles), EyeBossSegment(prefabs, fireballBoss)
		};
	}

	static void PlayerObject (GameObject prefabs) {
		// At y -1.55 with a collider 1.9 tall, the feet rest at -2.5 on the ground's top. The
		// grounded ray in playercontrols then starts at -2.45, 0.05 above the ground, which is
		// under its 0.1 limit.
		GameObject player = Make("Player", null, 0, -1.55f);
		player.tag = "Player";
		Body(player, false, true);
		// Slide halves this height to 0.95 and lowers the centre by 0.475, so the collider spans
		// local y -0.95 to 0 and the feet stay where they were.
		player.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.9f, 4);
		playercontrols controls = player.AddComponent<playercontrols>();
		controls.runTextures = Texs("run0_new", "run1_new");
		controls.jumpTexture = Tex("jump0_new");
		controls.standing = Sprite("standing", player, "run0_new").transform;
		// The sliding sprite sits 0.5 lower and starts hidden. Slide switches it on and the
		// standing sprite off, then restores both.
		controls.sliding = Sprite("sliding", player, "slide0_new", 0, -0.5f).transform;
		controls.sliding.gameObject.SetActive(false);
		Pipe pipe = Sprite("Pipe", player, "pipe").AddComponent<Pipe>();
		pipe.standing = controls.standing;
		pipe.sliding = controls.sliding;

		GameObject weaponObj = Make("PlayerWeapon", player, 0.3f, 0.1f);
		// Turned about y, so that the spawn point lies in the direction that Weapon aims at.
		weaponObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
		Weapon weapon = weaponObj.AddComponent<Weapon>();
		weapon.weaponTex = Texs("wand_1", "wand_2");
		weapon.textureObj = Sprite("texture", weaponObj, "wand_1").transform;
		// After the 180-degree turn, local x -0.5 lies 0.5 ahead of the weapon in world x.
		weapon.spawnPointObj = Make("spawnPoint", weaponObj, -0.5f, 0.5f).transform;
		weapon.coolDownTime = 0.5f;
		// The two projectiles line up with the two wand textures.
		weapon.projectile = new[] { Shot(prefabs, "fireball"), Shot(prefabs, "fireballBlue") };
	}

	/// <summary>
	/// Each shot gets its own particle prefab. The trigger box and gravity-free body let the shot
	/// fly straight through contacts.
	/// </summary>
	static GameObject Shot (GameObject prefabs, string name) {
		GameObject shot = Box(Sprite(name, prefabs, name), 0.4f, 0.4f, true);
		shot.tag = "Fireball";
		Body(shot, false, false);
		GameObject particles = Make("fireParticles", prefabs);
		particles.AddComponent<AutoDestroy>();
		shot.AddComponent<Fireball>().particles = particles;
		return shot;
	}

	/// <summary>
	/// Unlike the player's shots, this one gets no tag.
	/// </summary>
	static GameObject BossShot (GameObject prefabs) {
		GameObject shot = Box(Sprite("fireballBoss", prefabs, "fireball_boss"), 0.5f, 0.5f, true);
		GameObject particles = Make("fireParticles", prefabs);
		particles.AddComponent<AutoDestroy>();
		shot.AddComponent<FireballBoss>().particles = particles;
		return shot;
	}

	/// <summary>
	/// The lava prefab is parked under prefabs for copying. The two live pieces at z -1 stand in
	/// front of the play plane.
	/// </summary>
	static void LavaObjects (GameObject prefabs) {
		GameObject lavaObj = Make("LavaController");
		lavaObj.AddComponent<AudioSource>();
		LavaController lava = lavaObj.AddComponent<LavaController>();
		lava.lavaTexture = Texs("lava_0", "lava_1");
		lava.lavaPrefab = Sprite("lava", prefabs, "lava_0");
		lava.lavaPrefab.AddComponent<Water>();
		Water first = Sprite("lava", null, "lava_0", 0, 0, -1).AddComponent<Water>();
		// Each new segment starts 74 past the first, so the two start 37 apart.
		Water second = Sprite("lava", null, "lava_0", 37, 0, -1).AddComponent<Water>();
		// The first piece keeps the default StartX of 0. The second follows the first's height
		// through waveBefore, as Water.Update copies it each frame.
		second.StartX = 37;
		second.waveBefore = first.transform;
		lava.lavaTrans_0 = first.transform;
		lava.lavaTrans_1 = second.transform;
	}

	/// <summary>
	/// A floor piece, its collider scaled with it, tiled with the level's textures.
	/// </summary>
	static void Ground (GameObject segment, string name, float x, float length) {
		// The box is 1 by 1 and the scale stretches it to the floor length. A piece centred at x
		// with length L covers x - L/2 to x + L/2 at heights -3.5 to -2.5.
		GameObject ground = Box(Sprite(name, segment, "tiles_0", x, -3), 1, 1, false);
		ground.transform.localScale = new Vector3(length, 1, 1);
		AutomaticTiles tiles = ground.AddComponent<AutomaticTiles>();
		tiles.texture = ground;
		tiles.texObj = ground.transform;
		tiles.factor = 0.5f;
	}

	/// <summary>
	/// A segment 16 long with its floor and, on normal segments, a multiplier pickup.
	/// </summary>
	static GameObject Segment (GameObject prefabs, string name, bool pickup) {
		// Segments are built under prefabs and stay inactive there until copied.
		GameObject segment = Make(name, prefabs);
		platform part = segment.AddComponent<platform>();
		if (pickup) {
			// The pickup floats at local x 9, a little past the middle of the 16-long segment.
			GameObject multiplier = Box(Sprite("multiplier", segment, "multiplier", 9, -1), 0.8f, 0.8f, true);
			multiplier.AddComponent<AudioSource>();
			part.pickup = multiplier;
			multiplier.AddComponent<pickup>();
		}
		// The full floor is skipped only by this exact name, so renaming the gap segment would
		// give it a full floor under its own pieces.
		if (name != "gapSegment") Ground(segment, "ground", 8, 16);
		return segment;
	}

	/// <summary>
	/// The prefabs of the "Treasures" pool.
	/// </summary>
	class Treasures {
		/// <summary>
		/// Every prefab here lives under prefabs and is handed to scripts as a source to copy.
		/// </summary>
		public GameObject goldbag, coin, torch, chest, chestGolden, heart, lootBag;
		public GameObject[] rupees, quartz;

		public Treasures (GameObject prefabs) {
			// The third argument is the point value. Money bags (true) are the goldbag, the
			// lootBag and the coin. Rupees and quartz are false.
			goldbag = Bag(prefabs, "goldbag", 50, true);
			lootBag = Bag(prefabs, "lootBag", 100, true);
			rupees = new[] { Bag(prefabs, "rupeeGreen", 100, false), Bag(prefabs, "rupeeBlue", 250, false), Bag(prefabs, "rupeeRed", 500, false) };
			quartz = new[] { Bag(prefabs, "quartzGreen", 150, false), Bag(prefabs, "quartzPurple", 400, false), Bag(prefabs, "quartzOrange", 1000, false) };
			coin = Bag(prefabs, "coin", 10, true);
			coin.AddComponent<RotateTexture>();
			// The value 1 is the object's field as the script names it.
			coin.AddComponent<RandomObject>().chanche = 1;
			heart = Box(Sprite("heart", prefabs, "heart"), 0.6f, 0.6f, true);
			heart.AddComponent<Heart>().sound = Clip("heal");

			torch = Box(Make("torch", prefabs), 0.5f, 1.5f, true);
			TorchLight light = torch.AddComponent<TorchLight>();
			light.lightObj = Make("light", torch, 0, 0.8f).transform;
			light.lightObj.gameObject.AddComponent<Light>();
			// There are four light colours and four torch textures.
			light.lightColors = new[] { new Color32(255, 200, 120, 255), new Color32(120, 255, 160, 255), new Color32(255, 120, 60, 255), new Color32(160, 120, 255, 255) };
			light.textureObj = Sprite("texture", torch, "torch_0").transform;
			light.textures = Texs("torch_0", "torch_1", "torch_2", "torch_3");
			Sprite("flame", torch, "flame", 0, 0.8f).AddComponent<TorchFlame>();
			// A torch's loot is the green rupee.
			torch.AddComponent<TorchLoot>().rupee = rupees[0];

			chest = ChestObject(prefabs, "chest");
			Chest plain = chest.AddComponent<Chest>();
			// The plain chest has a life of 1 and the golden chest 2.
			plain.life = 1;
			plain.textureObj = Sprite("texture", chest, "chest_closed");
			plain.openTexture = Tex("chest_open");
			plain.openSound = Clip("open");
			plain.lootRupeeGreen = rupees[0];
			plain.lootRupeeBlue = rupees[1];
			plain.lootRupeeRed = rupees[2];
			plain.lootHeart = heart;
			plain.lootPosition = LootPositions(chest);

			chestGolden = ChestObject(prefabs, "chestGolden");
			ChestGolden golden = chestGolden.AddComponent<ChestGolden>();
			golden.life = 2;
			golden.textureObj = Sprite("texture", chestGolden, "chest_golden_closed");
			golden.openTexture = Tex("chest_golden_open");
			golden.openSound = Clip("open");
			golden.lootQuartzGreen = quartz[0];
			golden.lootQuartzPurple = quartz[1];
			golden.lootQuartzOrange = quartz[2];
			golden.lootPosition = LootPositions(chestGolden);
		}

		/// <summary>
		/// Every bag carries the "pickup" tag and a trigger box, and gets its own "coin" sound.
		/// </summary>
		static GameObject Bag (GameObject prefabs, string name, int points, bool money) {
			GameObject bag = Box(Sprite(name, prefabs, name), 0.6f, 0.6f, true);
			bag.tag = "pickup";
			Moneybag moneybag = bag.AddComponent<Moneybag>();
			moneybag.points = points;
			moneybag.money = money;
			moneybag.sound = Clip("coin");
			return bag;
		}

		static GameObject ChestObject (GameObject prefabs, string name) {
			GameObject chest = Box(Make(name, prefabs), 1.2f, 1, true);
			chest.tag = "Chest";
			chest.AddComponent<AudioSource>();
			return chest;
		}

		/// <summary>
		/// The four loot points sit 1.2 above the chest at local x -1.5, -0.5, 0.5 and 1.5.
		/// </summary>
		static Transform[] LootPositions (GameObject chest) {
			var positions = new Transform[4];
			for (int i = 0; i < 4; i++) positions[i] = Make("loot_" + i, chest, -1.5f + i, 1.2f).transform;
			return positions;
		}
	}

	static GameObject ArcherSegment (GameObject prefabs, Treasures treasures) {
		GameObject segment = Segment(prefabs, "archerSegment", true);
		// x positions here are offsets within the segment, which starts at the spawner's nextX.
		// The archer at 13 stands near the segment's far end.
		GameObject archerObj = Make("Archer", segment, 13, -1.5f);
		archerObj.AddComponent<AudioSource>();
		Archer archer = archerObj.AddComponent<Archer>();
		archer.textures = Texs("archer_0", "archer_1");
		archer.textureObj = Sprite("texture", archerObj, "archer_0").transform;
		archer.shootingPause = 2.5f;
		archer.audioShoot = Clip("shoot");
		// The arrow is a solid box with gravity, parked as a prefab for the archer to copy.
		GameObject arrow = Box(Sprite("arrow", prefabs, "arrow"), 0.6f, 0.15f, false);
		Body(arrow, false, true);
		arrow.AddComponent<Arrow>();
		archer.arrow = arrow;
		LootSpawn loot = Make("LootSpawn", segment, 5, -1.8f).AddComponent<LootSpawn>();
		loot.goldbag = treasures.goldbag;
		loot.chest = treasures.chest;
		loot.chestGolden = treasures.chestGolden;
		return segment;
	}

	static GameObject AssassinSegment (GameObject prefabs, Treasures treasures, GameObject particles) {
		GameObject segment = Segment(prefabs, "assassinSegment", true);
		GameObject assassinObj = Make("Assassin", segment, 13, -1.55f);
		Assassin assassin = assassinObj.AddComponent<Assassin>();
		assassin.textureObj = Sprite("texture", assassinObj, "assassin_0");
		assassin.newTexture = Tex("assassin_1");
		// The knife starts hidden as a trigger HitBox in front of the assassin.
		assassin.knife = Box(Sprite("knife", assassinObj, "knife", -0.6f, 0), 0.5f, 0.3f, true);
		assassin.knife.AddComponent<HitBox>();
		assassin.knife.SetActive(false);
		assassin.particleObj = particles;
		assassin.waitPlayerDistance = 8;
		assassin.beforePlayerDistance = 3;
		assassin.audioTeleport = Clip("teleport");
		Make("TorchSpawner", segment, 6, 0).AddComponent<TorchSpawner>().torch = treasures.torch;
		return segment;
	}

	static GameObject GhostSegment (GameObject prefabs, Treasures treasures) {
		GameObject segment = Segment(prefabs, "ghostSegment", true);
		// The ghost body is kinematic with no gravity, so only its script moves it.
		GameObject ghost = Box(Sprite("Ghost", segment, "ghost", 14, -1), 0.8f, 1, true);
		Body(ghost, true, false);
		ghost.AddComponent<Ghost>();
		// The three coin spawners sit at x 3, 4 and 5.
		for (int i = 0; i < 3; i++) Make("CoinSpawn", segment, 3 + i, -1.8f).AddComponent<CoinSpawn>().coin = treasures.coin;
		return segment;
	}

	static GameObject BlobSegment (GameObject prefabs) {
		GameObject segment = Segment(prefabs, "blobSegment", true);
		// Both blobs are 1.9 tall at y -1.55, so like the player they rest on the ground top at
		// -2.5.
		GameObject blobObj = Box(Make("JumpingBlob", segment, 6, -1.55f), 1, 1.9f, false);
		Body(blobObj, false, true);
		blobObj.AddComponent<AudioSource>();
		JumpingBlob blob = blobObj.AddComponent<JumpingBlob>();
		blob.textures = Texs("blob_0", "blob_1");
		blob.textureObj = Sprite("texture", blobObj, "blob_0").transform;
		blob.audioSplash = Clip("splash");
		GameObject hard = Box(Sprite("JumpingBlobHard", segment, "blob_hard", 12, -1.55f), 1, 1.9f, false);
		Body(hard, false, true);
		hard.AddComponent<AudioSource>();
		hard.AddComponent<JumpingBlobHard>().audioSplash = Clip("splash");
		return segment;
	}

	static GameObject LizardSegment (GameObject prefabs, GameObject particles) {
		GameObject segment = Segment(prefabs, "lizardSegment", true);
		// At y -2.1 with height 0.8, the lizard's bottom is at -2.5.
		GameObject lizardObj = Box(Sprite("Lizard", segment, "lizard", 15, -2.1f), 1.2f, 0.8f, true);
		Body(lizardObj, true, false);
		Lizard lizard = lizardObj.AddComponent<Lizard>();
		lizard.speed = 4;
		lizard.playerDistanceX = 10;
		lizard.particleEffect = particles;
		Box(Sprite("HeartContainer", segment, "heart_container", 8, 0.5f), 0.6f, 0.6f, true).AddComponent<HeartContainer>().sound = Clip("heal");
		return segment;
	}

	static GameObject TrapSegment (GameObject prefabs) {
		GameObject segment = Segment(prefabs, "trapSegment", true);
		GameObject moving = Make("MovingPlatform", segment, 3, 0);
		Body(moving, true, false);
		moving.AddComponent<MovingPlatform>().speed = 1.5f;
		// The floor child carries the solid box that stands on the moving kinematic body.
		Box(Sprite("floor", moving, "tiles_0"), 2.5f, 0.5f, false);
		// At y -2.8 and 0.6 tall, the spikes span -3.1 to -2.5, so their top is flush with the
		// ground.
		GameObject spikes = Box(Sprite("MovingSpikes", segment, "spikes", 13, -2.8f), 1, 0.6f, true);
		spikes.AddComponent<HitBox>().coolDown = true;
		MovingSpikes spikesMove = spikes.AddComponent<MovingSpikes>();
		spikesMove.moveY = 0.6f;
		spikesMove.waitTime = 1.5f;
		GameObject crack = Sprite("MovingCrack", segment, "crack", 10, 1);
		Body(crack, true, false);
		crack.AddComponent<MovingCrack>().speed = 1;
		GameObject banner = Sprite("banner", segment, "banner_0", 1, 1.5f);
		changetexture change = banner.AddComponent<changetexture>();
		change.tex = Texs("banner_0", "banner_1");
		change.wait = 0.3f;
		change.texture = banner;
		// The wave has no collider, and at y -3.5 it sits below the floor.
		WaveSimulator wave = Sprite("wave", segment, "wave", 8, -3.5f).AddComponent<WaveSimulator>();
		wave.WaveSpeed = 3;
		wave.WaveHeight = 0.3f;
		return segment;
	}

	static GameObject GapSegment (GameObject prefabs) {
		GameObject segment = Segment(prefabs, "gapSegment", true);
		// The two pieces cover 0 to 6 and 9 to 16, which leaves a 3-wide gap from 6 to 9.
		Ground(segment, "ground", 3, 6);
		Ground(segment, "ground", 12.5f, 7);
		return segment;
	}

	static GameObject ChestBossSegment (GameObject prefabs, Treasures treasures) {
		// Boss segments keep their floor but get no multiplier pickup.
		GameObject segment = Segment(prefabs, "chestBossSegment", false);
		// At y -1.35 and 2.3 tall, the chest boss's bottom is at -2.5.
		GameObject bossObj = Box(Make("BossKillerChest", segment, 14, -1.35f), 1.5f, 2.3f, false);
		Body(bossObj, false, true);
		bossObj.AddComponent<AudioSource>();
		BossKillerChest boss = bossObj.AddComponent<BossKillerChest>();
		boss.speedX = 3;
		boss.bossDuration = 20;
		boss.lootBag = treasures.lootBag;
		boss.textureObj = Sprite("texture", bossObj, "chest_boss_0").transform;
		boss.texture = Texs("chest_boss_0", "chest_boss_1", "chest_boss_2");
		boss.roarSound = Clip("roar");
		return segment;
	}

	static GameObject DeathBossSegment (GameObject prefabs, GameObject particles) {
		GameObject segment = Segment(prefabs, "deathBossSegment", false);
		GameObject bossObj = Make("BossDeath", segment, 14, -1.5f);
		Body(bossObj, true, false);
		bossObj.AddComponent<AudioSource>();
		BossDeath boss = bossObj.AddComponent<BossDeath>();
		// One particle prefab serves both of the boss's effects.
		boss.particleEffectPort = particles;
		boss.particleEffectDead = particles;
		// Only the normal body starts visible. The bird and the skeleton are built hidden.
		boss.bodyNormal = DeathBody(bossObj, "bodyNormal", true).transform;
		GameObject bird = DeathBody(bossObj, "bodyBird", false);
		// The bird hurts the player it flies into.
		Box(bird, 1.5f, 1, true).AddComponent<HitBox>().coolDown = true;
		boss.bodyBird = bird.transform;
		boss.bodySkeleton = DeathBody(bossObj, "bodySkeleton", false).transform;
		// The shield starts hidden, one unit in front of the boss.
		boss.shield = Box(Sprite("Shield", bossObj, "shield", -1, 0), 0.5f, 3, true).transform;
		boss.shield.gameObject.SetActive(false);
		Box(Make("SkeletonStatus", bossObj), 1, 2, true);
		// The bone prefab is a trigger HitBox with no gravity, tagged "Bone".
		GameObject bone = Box(Sprite("bone", prefabs, "bone"), 0.4f, 0.3f, true);
		bone.tag = "Bone";
		Body(bone, false, false);
		bone.AddComponent<HitBox>();
		boss.bone = bone;
		boss.audioHit = Clip("hit");
		boss.audioDead = Clip("dead");
		boss.audioBone = Clip("bone");
		boss.audioFlap = Clip("flap");

		// The wand item at x 4 carries both wand frames, which match the player's weapon textures.
		GameObject wand = Box(Make("CollectItem", segment, 4, -1.5f), 0.6f, 1, true);
		CollectItem item = wand.AddComponent<CollectItem>();
		item.texture_1 = Tex("wand_1");
		item.texture_2 = Tex("wand_2");
		item.textureObj = Sprite("texture", wand, "wand_1");
		return segment;
	}

	static GameObject DeathBody (GameObject boss, string name, bool shown) {
		GameObject body = Make(name, boss);
		// Frame names come from the body name with _0 and _1, for example bodyBird_0 and
		// bodyBird_1, swapped every 0.2.
		GameObject sprite = Sprite("texture", body, name + "_0");
		changetexture change = sprite.AddComponent<changetexture>();
		change.tex = Texs(name + "_0", name + "_1");
		change.wait = 0.2f;
		change.texture = sprite;
		body.SetActive(shown);
		return body;
	}

	static GameObject EyeBossSegment (GameObject prefabs, GameObject fireballBoss) {
		GameObject segment = Segment(prefabs, "eyeBossSegment", false);
		// The eye is tagged "Boss" and hangs at y 0 on a kinematic body. minY and maxY bound it
		// between -1 and 2.5.
		GameObject eyeObj = Box(Make("BossEye", segment, 14, 0), 2, 2, true);
		eyeObj.tag = "Boss";
		Body(eyeObj, true, false);
		eyeObj.AddComponent<AudioSource>();
		BossEye eye = eyeObj.AddComponent<BossEye>();
		eye.minY = -1;
		eye.maxY = 2.5f;
		eye.speed = 1.5f;
		eye.beforePlayerPosition = 11;
		// The spawn point sits 1.6 in front of the eye, on the side facing the player.
		eye.spawnObj = Make("spawnPoint", eyeObj, -1.6f, 0).transform;
		eye.fireball = fireballBoss;
		eye.spawnWaitTime = 2.5f;
		eye.textures = Texs("eye_0", "eye_1");
		Sprite("texture", eyeObj, "eye_0");
		eye.audioHit = Clip("hit");
		eye.audioDie = Clip("dead");
		return segment;
	}
}
