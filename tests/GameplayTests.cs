/*
 * Plays levels through the session script and reads the game's state after each step: Text labels,
 * objects found by name or tag, PlayerPrefs, GameManager's static counters and the log. Every test
 * starts on a new player from GameTest, reaches the gameplay scene through Play, and moves time
 * with "wait" lines, so the timings in the asserts are seconds of game time. Many tests call
 * ClearEnemies first, so that damage and kill counts come only from the test's own actions. A
 * Restart inside a test starts a new run that keeps the PlayerPrefs set so far.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	static GameObject Player { get { return Obj("Player"); } }

	/// <summary>
	/// The damage goes through SendMessage, so every MonoBehaviour on the player with a make_damage
	/// method receives it. If none has one, the call only logs that there was no receiver.
	/// </summary>
	static void Hit(float damage) { Player.SendMessage("make_damage", damage); }

	/// <summary>Takes the enemies away, so that only the test's own hits land.</summary>
	static void ClearEnemies()
	{
		// Only objects tagged Enemy are removed. Soldiers carry the enemy_soldier tag and stay,
		// which the win test relies on. Destroy only queues the removal, and the spawner is turned
		// off so that no new wave takes their place. The frame that follows carries out the queued
		// removals.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(enemy);
		Find<enemy_spawner>().enabled = false;
		Engine.Frame();
	}

	[Fact]
	public void Level_start_builds_the_level_and_holds_it_until_the_tap()
	{
		// The Missiles label is expected to count these bought missiles together with the level's
		// own rockets.
		Game.storeManager.GiveMissile(2);
		PlayerPrefs.SetInt("unlocked_levels", 2);
		Play(1, 2, false);
		// Without the tap the level is already built but frozen, and the in-play GUI stays hidden
		// until the tap below.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "2", "100", "5" }, new[] { Label("Level"), Label("Health"), Label("Missiles") });
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy_soldier").Length);
		Assert.Equal(Obj("PlayerStart").transform.position, Player.transform.position);
		Assert.Contains("plays battle_music", Log());
		Assert.False(Shown("LegacyGUI"));
		Do("tap Tap To Play");
		Assert.True(Shown("LegacyGUI"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("TapToPlay"));
		Assert.Equal(0, Find<InGameGUI>().Mode);
		Assert.False(Find<InGameGUI>().can_fire);
		// Firing is held back just after the tap and allowed half a second later.
		Do("wait 0.5");
		Assert.True(Find<InGameGUI>().can_fire);
	}

	[Fact]
	public void Mission_two_plays_levels_eleven_to_twenty()
	{
		PlayerPrefs.SetInt("unlocked_missions", 2);
		PlayerPrefs.SetInt("unlocked_levels", 3);
		Play(2, 3, false);
		// Mission 2 covers levels 11 to 20, so its stage 3 is 10 + 3 = 13. The rocket count is
		// read at that index.
		Assert.Equal(13, GameManager.level_no);
		Assert.Equal(Find<enemy_spawner>().number_of_rockets[13].ToString(), Label("Missiles"));
	}

	[Fact]
	public void Enemies_come_in_waves_take_their_places_and_fire_at_the_player()
	{
		PlayerPrefs.SetInt("unlocked_levels", 5);
		Play(1, 5);
		Do("wait 5");
		Assert.NotNull(Obj("Humvee1(Clone)"));
		// After 10 seconds all waves have come. Fifteen seconds later the first humvee must be
		// within 15 units of its place at z = -60.
		Assert.False(GameManager.waves_completed);
		Do("wait 5");
		Assert.True(GameManager.waves_completed);
		Do("wait 15");
		Assert.True(Vector3.Distance(Obj("Humvee1(Clone)").transform.position, new Vector3(0, 0, -60)) <= 15);
		GameObject[] helis = System.Array.FindAll(GameObject.FindGameObjectsWithTag("Enemy"), e => e.name == "Heli(Clone)");
		// Each heli stops 20 short of its place: the first of the level and of the waves at -90, the
		// second of the waves at -100.
		float[] stops = System.Array.ConvertAll(helis, h => (float)System.Math.Round(h.transform.position.z));
		System.Array.Sort(stops);
		Assert.Equal(new[] { -120f, -110f, -110f }, stops);
		// Any value other than 100 shows that enemy fire reached the player.
		Assert.NotEqual("100", Find<UIController>().PlayerHealth.text);
	}

	[Fact]
	public void The_gun_fires_at_the_screen_centre_and_brings_enemies_down()
	{
		Play(1, 1);
		Do("press Fire");
		// The bullet's target is compared to -38.5 to one decimal place.
		Assert.Equal(-38.5f, Obj("PlayerBullet(Clone)").GetComponent<player_bullet_mover>().target.z, 1);
		Do("wait 3");
		Assert.Equal(Color.red, Find<UIController>().crossHair.color);
		Do("wait 9");
		// The count is a lower bound, because more helis may fall during the nine seconds.
		Assert.True(GameManager.heli_destroyed >= 1);
	}

	[Fact]
	public void Missiles_spend_level_rockets_before_bought_ones_and_hurt_what_they_hit()
	{
		Game.storeManager.GiveMissile(1);
		Play(1, 1);
		Do("press Fire", "wait 0.5", "release Fire", "tap Weapon");
		Assert.Equal(0, Find<WeaponController>().CurrentWeapon);
		Assert.False(Find<InGameGUI>().should_show_crosshair);
		// With one bought missile, the first launch leaves the label at 1 while the store still
		// holds 1, so the level's rocket went first. The second launch empties both.
		Do("press Fire", "wait 2");
		Assert.Equal("1", Label("Missiles"));
		Assert.Equal(1, Game.storeManager.GetMissileCount());
		// This drops the earlier output, so the explosion found below comes from after this point.
		Log();
		Do("wait 2", "release Fire");
		Assert.Equal("0", Label("Missiles"));
		Assert.Equal(0, Game.storeManager.GetMissileCount());
		Do("wait 2");
		Assert.Equal(1, GameManager.heli_destroyed);
		Assert.Contains("PlayClipAtPoint explosion", Log());
	}

	[Fact]
	public void Hits_show_on_the_health_label_and_death_brings_the_fail_panel()
	{
		Play(1, 1);
		ClearEnemies();
		Log();
		// A 40 hit takes 100 to 60, and then a 60 hit takes it to 0, which ends the run.
		Hit(40);
		Assert.Equal("60", Label("Health"));
		Assert.True(Find<player_damage_controller>().damage_shower_texture.enabled);
		Hit(60);
		Assert.True(Shown("DeathCamera"));
		Assert.False(Shown("HUD"));
		Assert.Contains("plays level_fail_music", Log());
		// The fail panel has to appear between 9.5 and 10.5 seconds after the death.
		Do("wait 9.5");
		Assert.False(Shown("LevelFailed"));
		Do("wait 1");
		Assert.True(Shown("LevelFailed"));
		Assert.True(Obj("Radio").GetComponent<AudioSource>().mute);
		Do("tap Next");
		Assert.True(Shown("TapToPlay"));
	}

	[Fact]
	public void Light_hits_land_once_per_recovery_time_which_shortens_with_the_level()
	{
		Play(1, 1);
		ClearEnemies();
		// In mission 1 only one of two 5-point hits 0.8 s apart counts (100 → 95), while a
		// 12-point hit right after lands in full (95 → 83). In mission 2 both light hits count
		// (100 → 90), so the window there is shorter than 0.8 s.
		Hit(5);
		Do("wait 0.8");
		Hit(5);
		Assert.Equal("95", Label("Health"));
		Hit(12);
		Assert.Equal("83", Label("Health"));
		PlayerPrefs.SetInt("unlocked_missions", 2);
		Restart();
		Play(2, 1);
		ClearEnemies();
		Hit(5);
		Do("wait 0.8");
		Hit(5);
		Assert.Equal("90", Label("Health"));
	}

	[Fact]
	public void Armour_chosen_before_play_soaks_damage_and_a_new_player_has_none()
	{
		Play(1, 1);
		ClearEnemies();
		Hit(50);
		Assert.Equal("50", Label("Health"));
		Restart();
		Game.storeManager.SetSelectedArmour(1);
		Play(1, 1);
		ClearEnemies();
		// Armour 1 gives 120 armour health, as the power-up test shows. A 200 hit takes all 120 of
		// it and 80 of health: 100 − 80 = 20. The selection reads -1 afterwards, so the armour is
		// used up by the level.
		Hit(200);
		Assert.Equal("20", Label("Health"));
		Assert.False(Shown("DeathCamera"));
		Assert.Equal(-1, Game.storeManager.GetSelectedArmour());
	}

	[Fact]
	public void Power_ups_use_what_the_player_has_or_open_the_store()
	{
		Game.storeManager.GiveMediPack(1);
		Game.storeManager.GiveAirStrike(1);
		Play(1, 1);
		ClearEnemies();
		Hit(30);
		// The 30 damage is healed back to 100 by the single Medi Pack, and the single Air Strike
		// brings a jet. Both counts then drop to 0.
		Do("tap Medi", "tap Air Strike");
		Assert.Equal(new[] { "100", "0", "0" }, new[] { Label("Health"), Label("Medi Packs"), Label("Air Strikes") });
		Assert.NotNull(Obj("Jet(Clone)"));
		// With none left, each power button opens the store and freezes time. Armour does too,
		// because no armour is selected yet.
		foreach (string power in new[] { "Medi", "Air Strike", "Armour" })
		{
			Do("tap " + power);
			Assert.True(Shown("StorePanel"));
			Assert.Equal(0f, Time.timeScale);
			Do("tap Close");
		}
		Game.storeManager.SetSelectedArmour(1);
		// The armour takes the whole 30 hit: 120 − 30 = 90, and health stays at 100.
		Do("tap Armour");
		Assert.Equal("120", Label("Armour Health"));
		Hit(30);
		Assert.Equal(new[] { "90", "100" }, new[] { Label("Armour Health"), Label("Health") });
	}

	[Fact]
	public void A_win_shows_the_counts_pays_the_coins_and_opens_the_next_level()
	{
		PlayerPrefs.SetInt("TotalCoins", 100);
		Play(1, 1);
		Do("press Fire", "wait 14");
		Assert.True(Shown("LevelUpBoat"));
		Assert.False(Shown("LevelComplete"));
		Do("wait 16");
		Assert.True(Shown("LevelComplete"));
		// Each kill pays 10 coins. For example, 2 soldiers, 1 humvee and 1 heli give a Total of
		// 40, added to the 100 coins set at the start.
		int kills = int.Parse(Label("Soldiers")) + int.Parse(Label("Humvees")) + int.Parse(Label("Helis"));
		Assert.Equal((10 * kills).ToString(), Label("Total"));
		Assert.Equal(100 + 10 * kills, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(2, Game.getUnlockedLevels());
		Do("tap Next", "wait 0.1");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void The_win_waits_for_the_waves_the_soldiers_and_the_level_s_helis()
	{
		Play(1, 1);
		ClearEnemies();
		// The counters are set by hand with 0.2 s between changes, so that each win condition is
		// seen on its own. Finished waves with a heli down are not enough while the soldiers live,
		// and dead soldiers without a heli are not enough either.
		GameManager.heli_destroyed = 1;
		Do("wait 0.2");
		GameManager.waves_completed = true;
		Do("wait 0.2");
		Assert.False(Shown("LevelUpBoat"));
		foreach (GameObject soldier in GameObject.FindGameObjectsWithTag("enemy_soldier"))
		{
			// Each soldier dies twice, yet soldier_killed is expected to be 2, so a repeated death
			// of the same soldier must not count again.
			soldier.GetComponent<enemy_controller>().die_viaBarel();
			soldier.GetComponent<enemy_controller>().die_viaBarel();
		}
		GameManager.heli_destroyed = 0;
		Do("wait 0.2");
		Assert.Equal(2, GameManager.soldier_killed);
		Assert.False(Shown("LevelUpBoat"));
		GameManager.heli_destroyed = 1;
		Do("wait 0.2");
		Assert.True(Shown("LevelUpBoat"));
	}

	[Fact]
	public void Gifts_come_once_at_levels_three_five_and_eight()
	{
		PlayerPrefs.SetInt("unlocked_levels", 8);
		// The gameplay scene is loaded directly, without the menus, and levelUp is shown as a win
		// would show it. Level 5 comes twice to check that its gift is given only once.
		foreach (int level in new[] { 3, 5, 8, 5 })
		{
			Game.SelectedMission = 1;
			Game.SelectedLevel = level;
			Application.LoadLevel("1");
			Engine.Run(0.04f);
			Find<UIController>().levelUp.SetActive(true);
		}
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, Game.storeManager.GetMediPackCount());
		Assert.Equal(1, Game.storeManager.GetAirStrikeCount());
		Assert.False(Shown("Gift"));
	}

	[Fact]
	public void Pause_freezes_time_and_its_buttons_resume_reload_or_leave()
	{
		Play(1, 1);
		var radio = Obj("Radio").GetComponent<AudioSource>();
		Log();
		Do("tap Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(radio.mute);
		Assert.Contains("static ad shown (Unity)", Log());
		Do("tap Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(radio.mute || Shown("PausePanel"));
		Do("tap Pause", "tap Store");
		Assert.True(Shown("StorePanel") && !Shown("PausePanel"));
		Assert.Contains("static ad shown (Heyzap)", Log());
		// scenesLoaded counts scene loads, so Replay has to load exactly one scene.
		int loads = Engine.scenesLoaded;
		Do("tap Close", "tap Pause", "tap Replay");
		Assert.Equal(loads + 1, Engine.scenesLoaded);
		Assert.True(Shown("TapToPlay"));
		Assert.Contains("interstitial shown", Log());
		Do("tap Tap To Play", "tap Pause", "tap Menu");
		Assert.Equal("MainMenu", Scene);
		// Leaving through Menu has to put timeScale back to 1 after the pause had set it to 0.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void A_bullet_blows_up_the_barrel_and_the_soldiers_near_it()
	{
		Play(1, 1);
		Log();
		// The first shot of level 1 is expected to hit the barrel, whose blast kills both
		// soldiers.
		Do("press Fire", "wait 0.5", "release Fire");
		Assert.Equal(2, GameManager.soldier_killed);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy_soldier"));
		Assert.Null(Obj("Barrel(Clone)"));
		Assert.Contains("PlayClipAtPoint explosion", Log());
	}

	[Fact]
	public void The_radio_speaks_every_fifteen_seconds_and_is_muted_at_a_fail()
	{
		Play(1, 1);
		ClearEnemies();
		Log();
		// No radio line plays by 14 s, and one has played by 15.5 s, so the first one comes at
		// about 15 s.
		Do("wait 14");
		Assert.DoesNotContain("radio_", Log());
		Do("wait 1.5");
		string log = Log();
		Assert.Contains("plays radio_", log);
		Assert.DoesNotContain("(muted)", log);
		// After a fail the next radio line still plays, but it is logged as muted.
		Find<UIController>().LevelFail();
		Do("wait 15");
		Assert.Matches("plays radio_\\w+ \\(muted\\)", Log());
	}

	[Fact]
	public void Enemy_bullets_hurt_the_player_they_touch_and_end_on_a_hit_at_their_target_or_in_time()
	{
		Play(1, 1);
		ClearEnemies();
		// The shots are taken from the heli weapon's prefabs, so no enemy has to fire.
		var gun = Find<enemy_spawner>().heli_prefab.GetComponent<heli_controller>().weapon.GetComponent<enemy_weapon_controller>();
		// The hit shot crosses the player at the origin. The miss shot ends at its target 20 units
		// up. The stray shot aims far past and has to run out of time.
		GameObject hit = Shoot(gun.bullet_prefab, new Vector3(0, 0, -30), new Vector3(0, 0, 30));
		GameObject miss = Shoot(gun.bullet_prefab, new Vector3(0, 20, -30), new Vector3(0, 20, -10));
		GameObject stray = Shoot(gun.rocket_prefab, new Vector3(0, 40, -30), new Vector3(0, 40, -300));
		Do("wait 0.5");
		// A bullet costs 3 health (100 → 97). The rocket aimed at the origin then costs 12 more
		// (97 → 85).
		Assert.Equal("97", Label("Health"));
		Assert.True(hit == null && miss == null && stray != null);
		Shoot(gun.rocket_prefab, new Vector3(0, 0, -30), Vector3.zero);
		Do("wait 1");
		Assert.Equal("85", Label("Health"));
		Do("wait 4");
		Assert.True(stray == null);
	}

	static GameObject Shoot(GameObject prefab, Vector3 from, Vector3 target)
	{
		// Instantiate activates the copy at once, outside scene loading, so the target below is
		// set only after that activation.
		var shot = (GameObject)Object.Instantiate(prefab, from, Quaternion.identity);
		shot.GetComponent<enemy_bullet_mover>().target = target;
		return shot;
	}

	[Fact]
	public void Explosions_push_throw_debris_flash_and_clear_themselves()
	{
		Play(1, 1);
		Do("wait 5");
		Obj("Humvee1(Clone)").SendMessage("damage", 200);
		Do("wait 0.1");
		// The wreck is thrown upward and the debris moves, which shows the blast force. The flash
		// has to be below 8 already after 0.1 s.
		Assert.True(Obj("HumveeWreck(Clone)").GetComponent<Rigidbody>().velocity.y > 0);
		Assert.NotEqual(Vector3.zero, Obj("Debris(Clone)").GetComponent<Rigidbody>().velocity);
		Transform blast = Obj("Explosion(Clone)").transform;
		Assert.True(blast.GetComponent<Light>().intensity < 8);
		Transform smoke = blast.GetChild(0);
		float height = smoke.position.y;
		Do("wait 2.45");
		// The smoke rises and has stopped by 2.55 s, and the whole explosion is gone by 3.15 s.
		Assert.True(smoke.position.y > height);
		Assert.False(smoke.GetComponent<ParticleSystem>().isPlaying || smoke.GetComponent<CFX3_Demo_Translate>().enabled);
		Do("wait 0.6");
		Assert.Null(Obj("Explosion(Clone)"));
	}

	[Fact]
	public void Spinners_turn_soldiers_face_the_player_music_changes_and_wrecks_sink()
	{
		Play(1, 1);
		Transform radar = Obj("Radar").transform, rotor = Obj("Rotor").transform, soldier = Obj("Soldier(Clone)").transform;
		float radarTurn = radar.rotation.eulerAngles.y, rotorTurn = rotor.localRotation.eulerAngles.y;
		Do("wait 1");
		Assert.NotEqual(radarTurn, radar.rotation.eulerAngles.y);
		Assert.NotEqual(rotorTurn, rotor.localRotation.eulerAngles.y);
		// A dot product above 0.99 means the soldier faces within about 8 degrees of the player,
		// since cos 8° ≈ 0.990.
		Assert.True(Vector3.Dot(soldier.forward, (Player.transform.position - soldier.position).normalized) > 0.99f);
		Log();
		Do("tap Pause", "tap Track 2", "tap Resume");
		Assert.Contains("plays ambience_2", Log());
		Obj("Heli(Clone)").SendMessage("damage", 200);
		Do("wait 4");
		// The heli wreck reaches the water within 4 s and has removed itself 2 s later.
		Assert.Contains("Water Collides with me", Log());
		Assert.NotNull(Obj("HeliWreck(Clone)"));
		Do("wait 2");
		Assert.Null(Obj("HeliWreck(Clone)"));
	}

	[Fact]
	public void A_third_humvee_on_the_road_removes_itself()
	{
		PlayerPrefs.SetInt("unlocked_levels", 8);
		Play(1, 8);
		// No humvee counts as destroyed at 14.3 s. By 14.6 s one does, while two remain tagged
		// Enemy.
		Do("wait 14.3");
		Assert.Equal(0, GameManager.humvee_destroyed);
		Do("wait 0.3");
		Assert.Equal(1, GameManager.humvee_destroyed);
		Assert.Equal(2, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Enemy"), e => e.name == "Humvee1(Clone)").Length);
	}
}
