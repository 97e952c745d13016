/*
 * Builds the game's scenes in code as trees of GameObjects with their components, field values and
 * button actions, each registered with Engine under a scene name. Small helpers make objects,
 * panels, buttons, labels, clips, colliders and arrays. The scene builders call them and wire the
 * results into the scripts' public fields. Gameplay first builds its templates in GameplayPrefabs
 * and hands them to the spawner, launchers, UI and starter. Order matters throughout: Session.Find
 * walks the Canvas children in order, so a shown panel that blocks taps hides the buttons built
 * before it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part that Unity takes from its scene files: each scene, in build order, with only
/// the objects, components, tags and field values that its scripts look up, find or are handed.
/// Blank placeholders stand in for the art; a clip has only a name and a length.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The names given here are what Application.LoadLevel looks up; Session.Start loads
	/// "MainMenu", and the gameplay builder answers to "1".
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("1", Gameplay);
		Engine.AddScene("MissionSelection", MissionSelection);
		Engine.AddScene("LevelSelection", LevelSelection);
	}

	/// <summary>
	/// The parent and tag are set before SetActive, so an object made with active false starts
	/// hidden under its parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	/// <summary>A panel drawn over what came before it, so it takes the taps there.</summary>
	static GameObject Panel(string name, GameObject parent, bool active = false, string tag = null)
	{
		// Panels start hidden unless asked otherwise. Their CanvasGroup is what lets Session.Find
		// treat a shown panel as covering earlier buttons.
		var go = Obj(name, parent, tag, active);
		Add<CanvasGroup>(go);
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// click may be null; the Fire button uses onPress and onRelease instead.
	/// </summary>
	static Button Btn(GameObject parent, string name, Action click)
	{
		var b = Add<Button>(Obj(name, parent));
		b.onClick = click;
		return b;
	}

	static Text Label(GameObject parent, string name, string text = "")
	{
		var t = Add<Text>(Obj(name, parent));
		t.text = text;
		return t;
	}

	/// <summary>
	/// Without a length, a clip lasts 2 seconds; the button click passes 0.1.
	/// </summary>
	static AudioClip Clip(string name, float length = 2f) { return new AudioClip { name = name, length = length }; }

	static AudioClip[] Clips(params string[] names) { return Array.ConvertAll(names, n => Clip(n)); }

	static SphereCollider Body(GameObject go, float radius, bool trigger = false)
	{
		var c = Add<SphereCollider>(go);
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// The default count of 21 matches the level-indexed arrays, 0 to 20. Every slot holds the same
	/// value, so Fill(x) gives 21 references to one object, not 21 copies.
	/// </summary>
	static T[] Fill<T>(T value, int count = 21)
	{
		var all = new T[count];
		for (int i = 0; i < count; i++) all[i] = value;
		return all;
	}

	static Transform[] Points(GameObject parent, params Vector3[] at)
	{
		// Each point is a child named "point", placed at the given world position by At.
		return Array.ConvertAll(at, p => At(Obj("point", parent), p.x, p.y, p.z).transform);
	}

	/// <summary>A class_of_trans with its points, found by its tag.</summary>
	static void Places(string name, string tag, params Vector3[] at)
	{
		var go = Obj(name, null, tag);
		Add<class_of_trans>(go).trasn = Points(go, at);
	}

	static void MainMenu()
	{
		// Kept across scenes: the first copies stay and later ones drop themselves.
		var sound = Obj("SoundController");
		// Both audio sources are children of this object, so they stay with it when
		// SoundController keeps it across scenes.
		var sc = Add<SoundController>(sound);
		sc.musicSource = Add<AudioSource>(Obj("Music", sound));
		sc.clickSource = Add<AudioSource>(Obj("Click", sound));
		sc.mainMenuMusic = Clip("menu_music");
		sc.inGameMusic = Clip("battle_music");
		sc.levelClearMusic = Clip("level_clear_music");
		sc.levelFailMusic = Clip("level_fail_music");
		sc.buttonClick = Clip("button_click", 0.1f);
		// GoogleMobileAdsImplement is added ahead of AllAds on this same object, because
		// AllAds.Awake fetches it with GetComponent.
		var admob = Obj("Admob", null, "Admob");
		Add<GoogleMobileAdsImplement>(admob);
		Add<AllAds>(admob);
		Add<purchase_succeeded>(admob);

		Add<Camera>(Obj("Main Camera", null, "MainCamera"));
		var canvas = Obj("Canvas");
		var menu = Add<MainMenuUiController>(canvas);
		Btn(canvas, "Play", menu.Play);
		Btn(canvas, "Settings", menu.settingPressed);
		Btn(canvas, "Store", menu.storePressed);
		Btn(canvas, "Rate", menu.ratePressed);
		Btn(canvas, "More Games", menu.moreGamesPressed);
		Btn(canvas, "Free Video", menu.WatchVideo);
		Btn(canvas, "Exit", menu.CrossPressed);
		menu.adssObj = Btn(canvas, "No Ads", menu.buyAddsPressed).gameObject;

		var settings = Panel("SettingsUI", canvas);
		var options = Add<OptionsUIController>(settings);
		// Index 0 is the "on" sprite and index 1 the "off" one. The Image on each button lets
		// Session.Show print the current sprite name after the button.
		options.onOffSprite = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
		options.Music = Add<Image>(Btn(settings, "Music", options.MusicClicked).gameObject);
		options.Sound = Add<Image>(Btn(settings, "Sound", options.SoundClicked).gameObject);
		Btn(settings, "Back", options.BackPressed);
		menu.SettingsUI = settings;

		var storeUI = Panel("StoreUI", canvas);
		Btn(storeUI, "Buy No Ads", menu.buyAddsPressed);
		Btn(storeUI, "Done", menu.Finished);
		// This Close hides the panel directly, with no controller method involved.
		Btn(storeUI, "Close", () => storeUI.SetActive(false));
		menu.StoreUI = storeUI;

		var congrats = Panel("Congratulations", canvas);
		Btn(congrats, "OK", Add<Congratulations>(congrats).OK);
		menu.Congratulations = congrats;

		// The panel is active but at alpha 0 and not blocking. Session.Show therefore skips it,
		// and Session.Find does not let it cover the buttons before it.
		var more = Panel("MoreGames", canvas, true);
		menu.MG = more.GetComponent<CanvasGroup>();
		menu.MG.alpha = 0;
		menu.MG.blocksRaycasts = menu.MG.interactable = false;
		Btn(more, "Game1", menu.Game1Pressed);
		Btn(more, "Game2", menu.Game2Pressed);
		Btn(more, "Game3", menu.Game3Pressed);
		Btn(more, "Back", menu.moreGamesBackPressed);

		// The QuitUI tag lets this panel be found by tag as well as through menu.ExitUI.
		var exit = Panel("ExitUI", canvas, false, "QuitUI");
		var quit = Add<QuitUIController>(exit);
		Label(exit, "Question", "Do you really want to quit?");
		Btn(exit, "Yes", quit.YesPressed);
		Btn(exit, "No", quit.NoPressed);
		Btn(exit, "More Games", quit.MoreGamesPressed);
		Btn(exit, "Rate Us", quit.RateUsPressed);
		Btn(exit, "Game1", quit.Game1Pressed);
		Btn(exit, "Game2", quit.Game2Pressed);
		Btn(exit, "Game3", quit.Game3Pressed);
		menu.ExitUI = exit;
	}

	/// <summary>A button for each numbered choice, with a lock overlay under it.</summary>
	static GameObject[] Choices(GameObject canvas, string prefix, int count, Action<int> click)
	{
		var locks = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// A fresh local is taken each pass so each lambda keeps its own number. Capturing i
			// itself would share one variable: with count 2, both buttons would pass 3.
			int number = i + 1;
			// The lock is a child of the button "Mission 1", "Stage 2" and so on. Slot i of the
			// returned array belongs to choice i + 1.
			locks[i] = Obj("Lock", Btn(canvas, prefix + number, () => click(number)).gameObject);
		}
		return locks;
	}

	static void MissionSelection()
	{
		Add<Camera>(Obj("Main Camera", null, "MainCamera"));
		var canvas = Obj("Canvas");
		var missions = Add<MissionSelectionUIController>(canvas);
		// Two missions, the same count as GameController.MISSIONS.
		missions.missionsArray = Choices(canvas, "Mission ", 2, missions.MissionClicked);
		Btn(canvas, "Home", missions.homePressed);
	}

	static void LevelSelection()
	{
		Add<Camera>(Obj("Main Camera", null, "MainCamera"));
		var canvas = Obj("Canvas");
		var levels = Add<LevelUIController>(canvas);
		// Ten stages, the same count as GameController.LEVELS_PER_MISSION.
		levels.stagesArray = Choices(canvas, "Stage ", 10, levels.LevelClicked);
		Btn(canvas, "Back", levels.BackClicked);
		levels.loadingPanel = Panel("Loading", canvas);
		Label(levels.loadingPanel, "Message", "Loading...");
		levels.StoreUI = Panel("StoreUI", canvas);
		Btn(levels.StoreUI, "Play", levels.Play);
		Btn(levels.StoreUI, "Close", () => levels.StoreUI.SetActive(false));
	}

	static void Gameplay()
	{
		// GameManager comes first: its Awake sets the level number that the others read.
		var gui = Obj("InGameGUI", null, "ingamegui");
		var manager = Add<GameManager>(gui);
		Add<InGameGUI>(gui);

		var prefabs = GameplayPrefabs();
		var spawner = At(Obj("EnemySpawner", null, "enemy_spawner"), 0, 0, -200);
		var spawn = Add<enemy_spawner>(spawner);
		spawn.number_of_humvees = new int[21];
		spawn.number_of_helis = new int[21];
		spawn.number_of_rockets = new int[21];
		for (int level = 0; level <= 20; level++)
		{
			// % and / bind left to right, so this is (level % 10) / 4. Level 7 gives 2 humvees, 2
			// helis and 3 + 7/3 = 5 rockets; level 13 gives 1, 1 and 4. The counts repeat every
			// ten levels, with humvees 1 to 3, helis 1 to 2 and rockets 3 to 6.
			spawn.number_of_humvees[level] = 1 + level % 10 / 4;
			spawn.number_of_helis[level] = 1 + level % 10 / 5;
			spawn.number_of_rockets[level] = 3 + level % 10 / 3;
		}
		spawn.humvee_prefab = prefabs.humvee;
		spawn.heli_prefab = prefabs.heli;
		// Three heli destinations, two humvee starts and one humvee end, each group found by its
		// tag.
		Places("HeliDestinations", "heli_dest_pos", new Vector3(0, 0, -90), new Vector3(0, 0, -100), new Vector3(0, 0, -110));
		Places("HumveeStarts", "humvee_spawn_pos", new Vector3(0, 0, -150), new Vector3(0, 0, -160));
		Places("HumveeEnds", "humvee_end_pos", new Vector3(0, 0, -60));

		var player = Obj("Player", null, "Player");
		// The non-trigger body with the Player tag is what enemy_bullet_mover's OnTriggerEnter
		// checks with CompareTag before sending make_damage.
		Body(player, 6f);
		Add<AudioSource>(player).clip = Clip("player_hit", 0.3f);
		// Every level starts from the same single PlayerStart transform.
		Add<player_start>(player).mission_start_transform = Fill(Obj("PlayerStart").transform);
		var camera = Obj("Main Camera", player, "MainCamera");
		Add<Camera>(camera);
		var exterior = Obj("HeliExterior", player);
		Add<HeliMainFan>(Obj("Rotor", exterior)).Speed = 25;
		var damage = Add<player_damage_controller>(player);
		damage.Cam = camera;
		damage.damage_shower_texture = Add<GUITexture>(Obj("DamageOverlay"));
		damage.damage_shower_texture.color = new Color(1, 0, 0, 0.7f);

		var gunModel = Obj("GunModel", player);
		var missileModel = Obj("MissileModel", player);
		var gunLauncher = Add<WeaponLauncher>(At(Obj("GunLauncher", player), 0, -1, 8));
		gunLauncher.Missile = prefabs.bullet;
		// Shoot sets next_fire_time to Time.time + FireRate. The gun can therefore fire about 12.5
		// shots a second, and the missile launcher once every 0.8 seconds.
		gunLauncher.FireRate = 0.08f;
		var missileLauncher = Add<WeaponLauncher>(At(Obj("MissileLauncher", player), 2, -1, 8));
		missileLauncher.Missile = prefabs.missile;
		missileLauncher.FireRate = 0.8f;
		// The player looks down the -z axis, where the enemies come from facing it.
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		// Away from the start point, where player_start puts it.
		player.transform.position = new Vector3(0, 50, 0);
		var weapons = Add<WeaponController>(Obj("Weapons"));
		// Both arrays, like change_btn_texs below, list the missile first and the gun second.
		weapons.weapon_models = new[] { missileModel, gunModel };
		weapons.WeaponLists = new[] { missileLauncher.gameObject, gunLauncher.gameObject };
		weapons.Gun = gunModel;
		weapons.change_btn_texs = new[] { new Texture2D(64, 64) { name = "missile_icon" }, new Texture2D(64, 64) { name = "gun_icon" } };
		// Unity's legacy GUI buttons; game_starter hides them until play starts.
		var legacy = Obj("LegacyGUI");
		Add<GUITexture>(Obj("fire_btn", legacy));
		Add<GUITexture>(Obj("weapon_change", legacy));

		var radio = Obj("Radio");
		var voices = Add<HeliVoiceController>(radio);
		Add<AudioSource>(radio);
		voices.audioClip = Clips("radio_enemy_spotted", "radio_keep_firing", "radio_watch_out");
		voices.powerUps = Clips("radio_powerup");
		voices.LevelUpSounds = Clips("radio_mission_complete");

		var canvas = Obj("Canvas");
		var ui = Add<UIController>(canvas);
		var hud = Obj("HUD", canvas);
		// With no click action, this button is driven by Session's press and release commands.
		var fire = Btn(hud, "Fire", null);
		fire.onPress = ui.Fire;
		fire.onRelease = ui.FireUp;
		Btn(hud, "Weapon", ui.WeaponChange);
		Btn(hud, "Medi", ui.Medi);
		Btn(hud, "Air Strike", ui.AirStrike);
		Btn(hud, "Armour", ui.Armour);
		Btn(hud, "Pause", ui.PauseClick);
		ui.levelNumber = Label(hud, "Level");
		ui.PlayerHealth = Label(hud, "Health");
		ui.missilesCountText = Label(hud, "Missiles");
		ui.airStrikeCountText = Label(hud, "Air Strikes");
		ui.mediPackCount = Label(hud, "Medi Packs");
		// Session.Show prints "(red)" after an Image whose colour has a green part of 0.
		ui.crossHair = Add<Image>(Obj("Crosshair", hud));
		// The armour panel and its label start hidden.
		ui.show_ArmourHealth = Obj("ArmourPanel", hud, null, false);
		ui.armourHealthCountText = Label(ui.show_ArmourHealth, "Armour Health");

		// TapToPlay starts shown with a CanvasGroup. Unless it is changed, it covers the HUD
		// buttons built before it until it is hidden.
		ui.tapToPlay = Panel("TapToPlay", canvas, true);
		Btn(ui.tapToPlay, "Tap To Play", ui.TapToPlay);

		ui.pauseUI = Panel("PausePanel", canvas);
		var pause = Add<BaseUI>(ui.pauseUI);
		// A foreach variable is new on each pass, so each lambda sends its own action name.
		foreach (string action in new[] { "Resume", "Replay", "Menu", "Store" }) Btn(ui.pauseUI, action, () => pause.UIClicks(action));
		var music = Add<ingame_music>(Obj("Ambience"));
		// clip1 and the AudioSource start out with the same clip.
		music.clip1 = music.GetComponent<AudioSource>().clip = Clip("ambience_1");
		music.clip2 = Clip("ambience_2");
		Btn(ui.pauseUI, "Track 1", () => music.change_music(1));
		Btn(ui.pauseUI, "Track 2", () => music.change_music(2));

		ui.levelFail = Panel("LevelFailed", canvas);
		var failed = Add<LevelFailedUI>(ui.levelFail);
		Label(ui.levelFail, "Title", "Mission Failed");
		foreach (string action in new[] { "Replay", "Next", "Menu", "Store" }) Btn(ui.levelFail, action, () => failed.UIClicks(action));

		ui.levelUp = Panel("LevelComplete", canvas);
		var complete = Add<LevelCompleteUI>(ui.levelUp);
		complete.soliderKilledCount = Label(ui.levelUp, "Soldiers");
		complete.soliderPrize = Label(ui.levelUp, "Soldier Prize");
		complete.InfantryDestroyCount = Label(ui.levelUp, "Humvees");
		complete.infantryPrize = Label(ui.levelUp, "Humvee Prize");
		complete.HeliDestroyCount = Label(ui.levelUp, "Helis");
		complete.HeliPrize = Label(ui.levelUp, "Heli Prize");
		complete.TotalCashPrize = Label(ui.levelUp, "Total");
		complete.congratulations_Panel = Obj("Gift", ui.levelUp, null, false);
		complete.CongratualtionsText = Label(complete.congratulations_Panel, "Message");
		// Next goes to its own method; the other actions go through UIClicks by name.
		Btn(ui.levelUp, "Next", complete.Next);
		foreach (string action in new[] { "Replay", "Menu", "Store" }) Btn(ui.levelUp, action, () => complete.UIClicks(action));

		ui.store = Panel("StorePanel", canvas);
		var storePanel = Add<BaseUI>(ui.store);
		// Closing the in-game store is handled as a Resume.
		Btn(ui.store, "Close", () => storePanel.UIClicks("Resume"));
		Btn(ui.store, "Menu", () => storePanel.UIClicks("Menu"));

		ui.player = player;
		ui.jet = prefabs.jet;
		ui.weaponController = weapons;
		// This makes the missile launcher the one whose Shoot checks rockets_remaining and calls
		// Decrement_Missile. The gun launcher fires without counting.
		ui.weaponLauncher = missileLauncher;
		ui.StartVoice = voices;
		ui.LevelUpBoat = At(Obj("LevelUpBoat", null, null, false), 0, -8, -30);

		var starter = Add<game_starter>(Obj("GameStarter"));
		// All 21 levels share one environment template and one position.
		starter.env_array = Fill(prefabs.environment);
		starter.env_array_pos = Fill(Obj("EnvironmentPos").transform);
		starter.prefabs_enemy_objs = new[] { prefabs.heli, prefabs.soldier, prefabs.barrel };
		starter.gui_btns = legacy;

		var water = At(Obj("Water", null, "Water"), 0, -1000, -100);
		// The sphere's top is at -1000 + 990 = -10, just under the play area at y 0, and it is a
		// trigger, not a solid.
		Body(water, 990f, true);

		manager.AnimCamera = Obj("DeathCamera", null, null, false);
		manager.Player = player;
		manager.Buttons = hud;
		manager.HeliExteriorPart = exterior;
		manager.uiController = ui;
	}

	/// <summary>
	/// Lets GameplayPrefabs return all its templates at once.
	/// </summary>
	class GameplayPrefabSet
	{
		public GameObject environment, heli, humvee, soldier, barrel, bullet, missile, jet;
	}

	/// <summary>
	/// Templates are built before the ones that refer to them. Debris comes before the explosion,
	/// the explosion and wrecks before the vehicles, barrel and missile, and the enemy shots before
	/// the guns.
	/// </summary>
	static GameplayPrefabSet GameplayPrefabs()
	{
		var set = new GameplayPrefabSet();
		var debris = Engine.Prefab(Obj("Debris"));
		Add<Rigidbody>(debris);

		var explosion = Engine.Prefab(Obj("Explosion"));
		var blast = Add<Explosion>(explosion);
		blast.Force = 500;
		blast.Radius = 10;
		blast.Sounds = Clips("explosion");
		var pieces = Add<ExplosionObject>(explosion);
		pieces.Prefab = debris;
		// Each explosion throws four debris pieces.
		pieces.Num = 4;
		pieces.Force = new Vector3(300, 300, 300);
		pieces.Sounds = Clips("debris");
		Add<Light>(explosion).intensity = 8;
		Add<FlashLight>(explosion);
		Add<destroy_after>(explosion).destroy_time = 3;
		var smoke = Obj("Smoke", explosion);
		Add<CFX3_AutoStopLoopedEffect>(smoke);
		Add<CFX3_Demo_Translate>(smoke).direction = Vector3.up;

		var heliWreck = Engine.Prefab(Obj("HeliWreck"));
		Body(heliWreck, 2f, true);
		Add<Rigidbody>(heliWreck).mass = 100;
		var wreck = Add<HeliAddForce>(heliWreck);
		wreck.audioClip = Clip("splash");
		// The wreck's own blast starts hidden under it.
		wreck.explode = Obj("WreckExplosion", heliWreck, null, false);
		var splash = Add<Explosion>(wreck.explode);
		splash.Force = 300;
		splash.Radius = 8;
		splash.Sounds = Clips("wreck_explosion");
		Add<Light>(wreck.explode).intensity = 8;
		Add<FlashLight>(wreck.explode);

		var enemyBullet = Engine.Prefab(Obj("enemy_bullet_normal"));
		Body(enemyBullet, 0.3f, true);
		var mover = Add<enemy_bullet_mover>(enemyBullet);
		// The bullet uses the default life_time of 3 seconds, so it reaches at most 80 × 3 = 240
		// units. The rocket reaches 40 × 5 = 200 units.
		mover.speed = 80;
		mover.damage = 3;
		var enemyRocket = Engine.Prefab(Obj("enemy_rocket"));
		Body(enemyRocket, 0.5f, true);
		mover = Add<enemy_bullet_mover>(enemyRocket);
		mover.speed = 40;
		// A damage of 12 is the level that enemy_bullet_mover counts as a heavy hit; bullets carry
		// 3.
		mover.damage = 12;
		mover.life_time = 5;

		set.heli = Engine.Prefab(Obj("Heli", null, "Enemy"));
		Body(set.heli, 4f);
		var heli = Add<heli_controller>(set.heli);
		heli.air_strike_explosion = heliWreck;
		Add<HeliMainFan>(Obj("Rotor", set.heli)).Speed = 25;
		heli.weapon = At(Obj("HeliGun", set.heli), 0, -1, 5);
		var heliGun = Add<enemy_weapon_controller>(heli.weapon);
		// Helis start firing from 150 away and are the only ones with rockets; humvees start from
		// 100.
		heliGun.min_distance = 150;
		heliGun.fire_rate = 0.5f;
		heliGun.bullet_prefab = enemyBullet;
		heliGun.bullet_pos = heli.weapon.transform;
		heliGun.has_rocket = true;
		heliGun.rocket_prefab = enemyRocket;

		var humveeWreck = Engine.Prefab(Obj("HumveeWreck"));
		Body(humveeWreck, 2.5f, true);
		Add<Rigidbody>(humveeWreck);
		// A humvee wreck is removed after 10 seconds, whereas the heli wreck has no timer here.
		Add<destroy_after>(humveeWreck).destroy_time = 10;
		set.humvee = Engine.Prefab(Obj("Humvee1", null, "Enemy"));
		Body(set.humvee, 3f);
		Add<NavMeshAgent>(set.humvee);
		var humvee = Add<humvee_controller>(set.humvee);
		humvee.destroyed_car = humveeWreck;
		humvee.air_strike_explosion = explosion;
		humvee.weapon = At(Obj("HumveeGun", set.humvee), 0, 2, 3);
		var humveeGun = Add<enemy_weapon_controller>(humvee.weapon);
		humveeGun.min_distance = 100;
		humveeGun.fire_rate = 0.5f;
		humveeGun.bullet_prefab = enemyBullet;
		humveeGun.bullet_pos = humvee.weapon.transform;

		set.soldier = Engine.Prefab(Obj("Soldier", null, "enemy_soldier"));
		Body(set.soldier, 1f);
		Add<enemy_controller>(set.soldier);
		Add<look_at_player>(set.soldier);

		// The tag is spelled barel, and the BarelExplosion script starts disabled.
		set.barrel = Engine.Prefab(Obj("Barrel", null, "barel"));
		Body(set.barrel, 1.5f);
		var barrel = Add<BarelExplosion>(set.barrel);
		barrel.ref_explosion = explosion;
		barrel.enabled = false;

		set.bullet = Engine.Prefab(Obj("PlayerBullet"));
		Body(set.bullet, 0.3f, true);
		// WeaponLauncher.Shoot sets this bullet's target to the aim point.
		Add<player_bullet_mover>(set.bullet);

		set.missile = Engine.Prefab(Obj("Missile"));
		Body(set.missile, 0.5f, true);
		// The Rigidbody has gravity off, so the missile flies on its MoverBullet speed.
		Add<Rigidbody>(set.missile).useGravity = false;
		var flight = Add<MoverBullet>(set.missile);
		flight.Speed = 60;
		flight.SpeedMax = 120;
		flight.SpeedMult = 40;
		flight.Lifetime = 5;
		var hit = Add<MissileDamage>(set.missile);
		hit.Damage = 50;
		// On a hit, MissileDamage spawns this explosion at the missile's position and removes the
		// missile.
		hit.Effect = explosion;

		set.jet = Engine.Prefab(Obj("Jet"));
		Add<Rigidbody>(set.jet).useGravity = false;
		var jet = Add<MoverBullet>(set.jet);
		jet.Speed = jet.SpeedMax = 80;
		jet.Lifetime = 4;

		set.environment = Engine.Prefab(Obj("Environment"));
		var places = Add<array_start_pos>(set.environment);
		// The environment holds four enemy points, one far back at z -180 and three near at z -40,
		// beside four level_elements entries.
		places.array_enemy_pos = Points(set.environment, new Vector3(0, 0, -180), new Vector3(6, 0, -40), new Vector3(-6, 0, -40), new Vector3(0, 0, -40));
		places.level_elements = new[] { 0, 1, 1, 2 };
		Add<rotate>(Obj("Radar", set.environment));
		return set;
	}
}
