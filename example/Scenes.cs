/*
 * The game's scenes as a scene file would hold them, with placeholder content and no art: named
 * objects carrying the game's components and the field values its scripts expect; a model is an
 * object with a Renderer. Buttons and other textures take the next free place of an 8 x 8 grid
 * on the 1024 x 768 screen.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The next free grid place for Tex. Menu and Level set it back to 0, so each scene fills the
	/// grid from its first place.
	/// </summary>
	static int cell;

	public static void Register()
	{
		// Both missions build the same levels. Stage tells them apart by
		// Application.loadedLevelName, which Engine.Load sets before it calls the builder.
		Engine.scenes["LoadingScene"] = Loading;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Theme1Level1"] = Level;
		Engine.scenes["Theme2Level1"] = Level;
	}

	/// <summary>
	/// Position is set after the parent, so x, y and z are local to the parent. Activity is set
	/// last, once the object is in place.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Place n goes to column n % 8 and row n / 8 of 128 x 96 pixel cells, as a 100 x 50 rect:
	/// place 9 gives (142, 119). The object stays at position 0, so the inset is the screen
	/// position. A 65th texture would fall past the 768 pixel height.
	/// </summary>
	static GUITexture Tex(string name, GameObject parent = null)
	{
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		// The texture takes the object's name, so the host's screen listing shows just the name.
		t.texture = new Texture { name = name };
		t.pixelInset = new Rect(cell % 8 * 128 + 14, cell / 8 * 96 + 23, 100, 50);
		cell++;
		return t;
	}

	static GameObject Button(string name, GameObject parent = null)
	{
		GUITexture t = Tex(name, parent);
		// The object's name is the label that ButtonClick passes on, and the one the host's click
		// command finds.
		t.gameObject.AddComponent<ButtonClick>();
		return t.gameObject;
	}

	static GUIText Text(string name, GameObject parent = null)
	{
		GUIText t = Obj(name, parent).AddComponent<GUIText>();
		t.text = string.Empty;
		return t;
	}

	/// <summary>
	/// Size is in local units, which Collider.Bounds scales by each parent's localScale. A box made
	/// a trigger raises OnTriggerEnter when it meets any other box.
	/// </summary>
	static GameObject Box(GameObject o, float x, float y, float z, bool trigger = false)
	{
		Collider c = o.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return o;
	}

	static AudioSource Sound(string name)
	{
		AudioSource s = Obj(name).AddComponent<AudioSource>();
		s.clip = new AudioClip { name = name };
		return s;
	}

	static void Loading()
	{
		// The loading scene has one object: LoadingGame with its empty text.
		Obj("Loading").AddComponent<LoadingGame>()._loadingText = Text("LoadingText");
	}

	static void Menu()
	{
		cell = 0;
		GameObject camera = Obj("Main Camera");
		// Tagged so Camera.main finds it. MenuManager and ColorValue live on this camera object.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		ColorValue colors = camera.AddComponent<ColorValue>();
		colors._red = new ColorValues { _color = colorName.red };
		colors._green = new ColorValues { _color = colorName.green };
		colors._blue = new ColorValues { _color = colorName.blue };
		colors.blinkBlue = true;
		MenuManager menu = camera.AddComponent<MenuManager>();

		// Each panel's buttons are its children, so when ShowPanel turns a panel off, its buttons
		// leave activeInHierarchy with it and drop out of the screen listing.
		menu._mainMenu = Obj("MainMenu");
		foreach (string label in new[] { "PLAY", "SETTINGS", "STORE", "FB", "FBMSG", "TWITTER", "WATSAPP", "P CODE" })
			Button(label, menu._mainMenu);
		// The more-games button: its label logs, and moregames opens the market page.
		GUITexture moreGames = Button("MG", menu._mainMenu).guiTexture;
		moreGames.gameObject.AddComponent<moregames>().mg = moreGames;
		GUITexture nodzTexture = Tex("nodz", menu._mainMenu);
		// Starts disabled, so the host's click and screen listing skip it until something enables
		// it.
		nodzTexture.enabled = false;
		nodzTexture.gameObject.AddComponent<nodz>();
		GameObject spinner = Obj("BulletRotate", menu._mainMenu, 0, 0, 5);
		// The Renderer makes the spinner list as a model, 5 in front of the origin.
		spinner.AddComponent<Renderer>();
		spinner.AddComponent<BulletRotate>().stopAfterSomeTIme = true;

		// Settings is a root object of its own, built inactive and laid over whichever panel
		// shows. OnSettingsClick and OnSettingsHome turn only it on and off.
		menu._settings = Obj("Settings", null, 0, 0, 0, false);
		GUITexture sound = Button("SOUND", menu._settings).guiTexture;
		Button("SETTINGS_HOME", menu._settings);
		// The changer lives on its own object and swaps the SOUND button's texture between the two
		// named ones.
		SoundTextureChanger changer = Obj("AudioEffect").AddComponent<SoundTextureChanger>();
		changer._soundON = new Texture { name = "soundON" };
		changer._soundOFF = new Texture { name = "soundOFF" };
		changer._target = sound;

		// Store, Missions and GunSelection are built active. MenuManager.Start's ShowPanel leaves
		// only the main menu on.
		menu._store = Obj("Store");
		foreach (string label in new[] { "STORE_HOME", "STORE_PRE", "STORE_NEXT" })
			Button(label, menu._store);
		// Page 0 holds the first four packs and page 1 the last four. ShowStorePage turns on one
		// at a time.
		menu._storePages = new[] { Obj("StorePage1", menu._store), Obj("StorePage2", menu._store) };
		Store_RS store = menu._store.AddComponent<Store_RS>();
		store.Btn_Buy_NoAds = Tex("NoAds", menu._storePages[0]);
		store.Btn_Buy_MiniPack = Tex("MiniPack", menu._storePages[0]);
		store.Btn_Buy_BoosterPack = Tex("BoosterPack", menu._storePages[0]);
		store.Btn_Buy_ProPack = Tex("ProPack", menu._storePages[0]);
		store.Btn_Buy_SuperPack = Tex("SuperPack", menu._storePages[1]);
		store.Btn_Buy_MegaPack = Tex("MegaPack", menu._storePages[1]);
		store.Btn_Buy_UltraPack = Tex("UltraPack", menu._storePages[1]);
		store.Btn_Buy_SuperSurplusPack = Tex("SuperSurplusPack", menu._storePages[1]);

		menu._missions = Obj("Missions");
		GameObject mission1 = Obj("Mission1", menu._missions), mission2 = Obj("Mission2", menu._missions);
		// The labels are kept exactly as written, since the click command must type them the same
		// way.
		foreach (string label in new[] { "SATRT MISSION 1", "PRE", "NEXT" })
			Button(label, mission1);
		foreach (string label in new[] { "SATRT MISSION 2", "PRE1", "NEXT1" })
			Button(label, mission2);
		// Each mission shows its chosen level as "n/15", written by MenuManager.SetLevelText.
		menu._levelText = Text("LevelText", mission1);
		menu._levelText1 = Text("LevelText1", mission2);
		// THEME_HOME is built here and again under GunSelection. ShowPanel keeps only one of the
		// two panels on.
		Button("THEME_HOME", menu._missions);
		GUITexture allLevels = Tex("unlckalllvls", menu._missions);
		allLevels.gameObject.AddComponent<unlckalllvls>().unlockalllevels = allLevels;

		menu._gunSelection = Obj("GunSelection");
		// Five guns match the GUN0 to GUN4 buttons. SetGun shows only the one at
		// StaticVariables._selectedGunNumber.
		menu._guns = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			Button("GUN" + i, menu._gunSelection);
			menu._guns[i] = Obj("Gun" + i, menu._gunSelection, 0, 0, 5);
			menu._guns[i].AddComponent<Renderer>();
			menu._guns[i].AddComponent<GunRotate>();
		}
		foreach (string label in new[] { "GUNBUYBUTTON", "THEME_HOME", "GUNSELECTION_PLAY" })
			Button(label, menu._gunSelection);
		// Slides in to x 0.04 when the gun selection first shows.
		GUITexture allGuns = Tex("unlckallguns", menu._gunSelection);
		allGuns.gameObject.AddComponent<unlcktween>().unlck = allGuns;

		GameObject music = Obj("Music");
		music.tag = "AudioSource";
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		music.AddComponent<DontDestroy>();

		GameObject scripts = Obj("Scripts");
		scripts.AddComponent<NativeAlertExample>();
		scripts.AddComponent<MenuAd>();
		scripts.AddComponent<hidegp>();
		scripts.AddComponent<ClickEventManager>();
		scripts.AddComponent<BribeviaDebug>();

		// The menu ad popup, in the top right corner of the camera's view.
		GameObject popup = Obj("MenuAdPopup");
		MenuAdButtonHandler handler = popup.AddComponent<MenuAdButtonHandler>();
		// MenuAd spans x 4 to 6 and y 3.5 to 4.5 at depth 10. The close box, 0.4 square at (6.3,
		// 4.8), sits just past its top right corner. Both are boxes so that Physics.Raycast can
		// meet them.
		handler.MenuAd = Box(Obj("MenuAd", popup, 5, 4, 10), 2, 1, 0.1f);
		handler.CloseButton = Box(Obj("CloseButton", popup, 6.3f, 4.8f, 10), 0.4f, 0.4f, 0.1f);
	}

	static void Level()
	{
		// The level's buttons start again from the first grid place.
		cell = 0;
		GameObject smoke = Obj("Smoke"), blood = Obj("Blood"), bullet = Obj("Bullet");
		smoke.AddComponent<Renderer>();
		blood.AddComponent<Renderer>();
		bullet.tag = "Bullet";
		bullet.AddComponent<Renderer>();
		bullet.AddComponent<TrailRenderer>();
		// The bullet gets a small trigger box, so it raises OnTriggerEnter on any box it enters.
		Box(bullet, 0.2f, 0.2f, 0.2f, true).AddComponent<Bullet>()._smokeEffect = smoke;
		Obj("BulletMesh", bullet).AddComponent<Renderer>();
		// Prefab is called after the children exist, since it takes the whole tree out of the
		// scene as it stands. Instantiate copies these.
		Engine.Prefab(smoke);
		Engine.Prefab(blood);
		Engine.Prefab(bullet);

		// Two bullet cameras with the same settings, of which only the second uses Effect6.
		var bulletCameras = new BulletCamera[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject o = Obj("BulletCamera" + (i + 1));
			o.AddComponent<Camera>();
			bulletCameras[i] = o.AddComponent<BulletCamera>();
			bulletCameras[i].normalEffect = true;
			bulletCameras[i].setFirstFrame = true;
			bulletCameras[i]._slowAtEnd = true;
			bulletCameras[i].yOffset = 1;
			bulletCameras[i].speed = 2;
		}
		bulletCameras[1]._cameraEffect = CameraFollowEffects.Effect6;

		GameObject player = Obj("Player");
		player.tag = "Player";
		// The eye height stands on Eye, so the camera's local origin is the eye.
		GameObject eye = Obj("Main Camera", Obj("Eye", player, 0, 1.9f, 0));
		eye.tag = "MainCamera";
		CameraRotationController aim = eye.AddComponent<CameraRotationController>();
		aim._targetCamera = eye.AddComponent<Camera>();
		aim._minXAngle = -30;
		aim._maxXAngle = 30;
		aim._minYAngle = -10;
		aim._maxYAngle = 10;
		// The gun sits right of, below and in front of the eye.
		aim._gun = Obj("Gun", eye, 0.3f, -0.3f, 0.8f);
		aim._gunAnim = aim._gun.AddComponent<Animator>();
		aim._guns = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			aim._guns[i] = Obj("Gun" + i, aim._gun);
			aim._guns[i].AddComponent<Renderer>();
			Obj("End", aim._guns[i], 0, 0, 0.5f);
		}
		// End is the only child of Gun0, so GetChild(0) is it. With the player unturned at the
		// origin it stands at (0.3, 1.6, 1.3), the same place as GunEnd2.
		aim._gunEndPos = aim._guns[0].transform.GetChild(0);
		aim._gunEndPos2 = Obj("GunEnd2", eye, 0.3f, -0.3f, 1.3f).transform;
		aim.fireEffect = Obj("FireEffect", eye);
		aim._secondCam = Obj("SecondCam", player, 0, 1.9f, 0.5f).transform;
		eye.AddComponent<GunController>()._currentGun = aim._gun;

		GameObject managers = Obj("GameManager");
		GameManager game = managers.AddComponent<GameManager>();
		LevelManager levels = managers.AddComponent<LevelManager>();
		// Every gun fires the same bullet prefab.
		game._bulletPrefabs = new[] { bullet, bullet, bullet, bullet, bullet };
		game._camerasForBulltes = bulletCameras;
		game._enemys = new List<EnemyScript>();
		game._GunsPropertie = new Gunproperties[5];
		for (int i = 0; i < 5; i++)
			game._GunsPropertie[i] = new Gunproperties { _bulletsCount = 2 + i, _totalBullets = 20, _reloadTIme = 3, _maxScopeVal = 2 + i, _statbility = i, _range = 10 + 2 * i };
		game._scope1 = new Texture { name = "scope1" };
		game._scope2 = new Texture { name = "scope2" };
		game._spotLights = Obj("SpotLights");
		game._normalLights = Obj("NormalLights");
		game._shoot = Sound("shoot");
		game._shellFall = Sound("shellFall");

		game._levelDetailsUI = Obj("LevelDetails");
		game._details = Text("Details", game._levelDetailsUI);
		game._description = Text("Description", game._levelDetailsUI);
		game._description1 = Text("Description1", game._levelDetailsUI);
		game._levelNumber = Text("LevelNumber", game._levelDetailsUI);
		Button("PLAYMISSION", game._levelDetailsUI);

		game._slider = Tex("Slider");
		game._sliderBar = Tex("SliderBar");
		// Position is a screen fraction: x 0.9 of 1024 is 921.6. Less the inset's 30, that gives a
		// 60 x 40 bar from x 891.6 at the bottom edge, outside the grid. Its grid place is still
		// used up.
		game._sliderBar.transform.position = new Vector3(0.9f, 0, 0);
		game._sliderBar.pixelInset = new Rect(-30, 0, 60, 40);
		game._shootButton = Button("SHOOT").guiTexture;
		game._pause = Button("PAUSE").guiTexture;
		game._zoomButton = Button("ZOOM").guiTexture;
		game._accelButton = Button("ACCEL").guiTexture;
		game._targetBG = Tex("TargetBG");
		game._targetVal = Text("TargetVal");
		game._scopeValText = Text("ScopeVal");
		game._reload = Text("Reload");
		// Fully transparent.
		Tex("TRANSPERENT").color = new Color(0, 0, 0, 0);
		// The scope overlay starts hidden.
		Tex("SCOPE").enabled = false;

		game._levelPause = Obj("LevelPause");
		foreach (string label in new[] { "PAUSE", "HOME", "RETRY" })
			Button(label, game._levelPause);
		game._levelFail = Obj("LevelFail");
		Text("FailReason", game._levelFail).gameObject.AddComponent<LevelFailText>();
		Button("RETRY MISSION", game._levelFail);
		Button("HOME", game._levelFail);
		// Built inactive. ButtonAnims.CallAllAnims turns it on and slides its three buttons in.
		GameObject complete = Obj("LevelComplete", null, 0, 0, 0, false);
		game._missionReward = Text("MissionReward", complete);
		game._headShots = Text("HeadShots", complete);
		game._totalScore = Text("TotalScore", complete);
		game._levelComplete = complete.AddComponent<ButtonAnims>();
		game._levelComplete._buttons = new[] { Button("NEXT MISSION", complete), Button("RETRY", complete), Button("HOME", complete) };
		// The next-mission button is the first of the slid-in buttons.
		game._nextMission = game._levelComplete._buttons[0].guiTexture;

		SoundManager sounds = Obj("SoundManager").AddComponent<SoundManager>();
		sounds._characterFall = new AudioClip { name = "characterFall" };
		sounds._reload = new AudioClip { name = "reload" };
		sounds._levelComplete = new AudioClip { name = "levelComplete" };
		sounds._levelFail = new AudioClip { name = "levelFail" };
		Obj("InGameAd").AddComponent<InGameAd>();

		levels._spotLights = game._spotLights;
		// Slot i holds level i + 1 and its player point, all built inactive and at the origin.
		levels._levels = new GameObject[15];
		levels._playerPos = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			levels._playerPos[i] = Obj("PlayerPoint" + (i + 1), null, 0, 0, 0, false);
			levels._levels[i] = Stage(i + 1, blood);
		}
	}

	// One level: the target 40 ahead of the player, the girl beside it, ground and a back wall.
	static GameObject Stage(int number, GameObject blood)
	{
		GameObject level = Obj("Level" + number, null, 0, 0, 0, false);
		LevelTextandtarget text = level.AddComponent<LevelTextandtarget>();
		text._levelDescriptionText = "Level " + number + ": take out the target-Leave the girl alone";
		text._levelTargetCount = 1;
		// The ground's top is at y 0 (centre -0.5, height 1), and it spans z -60 to 140. The wall
		// stands from y 0 to 20 at z 70, behind the target.
		Box(Obj("Ground", level, 0, -0.5f, 40), 200, 1, 200);
		Box(Obj("Wall", level, 0, 10, 70), 200, 20, 1);
		// The target stands 40 ahead, at x 0 and z 40.
		EnemyScript target = Enemy("Target", level, 0, 40, blood);

		GameObject girl = Obj("Girl", level, 4, 1, 40);
		girl.AddComponent<EnemyScript>();
		// With the girl at y 1, the body box is centred at y 1.9 and spans 1.1 to 2.7.
		GameObject girlBody = Box(Obj("GirlBody", girl, 0, 0.9f, 0), 0.6f, 1.6f, 0.4f);
		girlBody.tag = "Girl";
		girlBody.AddComponent<Animator>();
		girlBody.AddComponent<Renderer>();

		// On even levels the trigger spans x 19.5 to 20.5 across the target's path toward x 30.
		// Once the target's body, 0.6 wide, reaches x 19.2, the two meet and OnTriggerEnter runs
		// on LevelFailTrigger.
		if (number % 2 == 0)
		{
			target.walk = true;
			target._endPoint = Obj("EndPoint", level, 30, 1, 40).transform;
			Box(Obj("FailTrigger", level, 20, 3.1f, 40), 1, 6, 6, true).AddComponent<LevelFailTrigger>();
		}
		// LowrryTrigger starts the lorry on mission 1's level number only.
		if (number == 10 && Application.loadedLevelName == "Theme1Level1")
		{
			Enemy("Guard", level, -10, 25, blood);
			GameObject lorry = Obj("Lorry", level, -20, 1.6f, 25);
			lorry.AddComponent<Renderer>();
			lorry.transform.rotation = Quaternion.Euler(0, 90, 0);
			Box(Obj("LorryTrigger", lorry, 0, 0, 2), 3, 3, 1, true).AddComponent<LowrryTrigger>()._lowrry = lorry;
		}
		return level;
	}

	// An enemy: head and body colliders under a child with an Animator.
	static EnemyScript Enemy(string name, GameObject level, float x, float z, GameObject blood)
	{
		// Enemies stand at y 1.
		EnemyScript enemy = Obj(name, level, x, 1, z).AddComponent<EnemyScript>();
		enemy.BloodEffect = blood;
		GameObject character = Obj("Character", enemy.gameObject);
		character.AddComponent<Animator>();
		foreach (string part in new[] { "head", "body" })
		{
			// With the enemy at y 1, the head box is centred at 2.75 and the body box at 1.85.
			// They touch at 2.5.
			GameObject o = part == "head" ? Box(Obj(part, character, 0, 1.75f, 0), 0.5f, 0.5f, 0.4f) : Box(Obj(part, character, 0, 0.85f, 0), 0.6f, 1.3f, 0.4f);
			// Tag, Rigidbody and EnemyChild go on each hit box, not on the enemy root.
			o.tag = "Enemy";
			o.AddComponent<Renderer>();
			o.AddComponent<Rigidbody>();
			o.AddComponent<EnemyChild>();
		}
		return enemy;
	}
}
