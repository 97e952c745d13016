/*
 * Checks mission and level selection and the saved progress behind it. The unlocked_missions and
 * unlocked_levels prefs decide which buttons open, UnlockNextStage advances them, and the store
 * manager keeps bought item counts across a restart. Tests seed PlayerPrefs before navigating, so
 * the selection screens are built from those values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest
{
	[Fact]
	public void Missions_past_the_unlocked_count_are_locked()
	{
		Do("tap Play", "wait 0.2");
		var missions = Find<MissionSelectionUIController>();
		Assert.True(missions.missionsArray[1].activeSelf);
		Do("tap Mission 2", "wait 0.2");
		// Calling MissionClicked(2) directly checks that the locked mission is refused even when
		// the button is bypassed.
		missions.MissionClicked(2);
		Assert.Equal("MissionSelection", Scene);
		Do("tap Mission 1", "wait 0.2");
		Assert.Equal("LevelSelection", Scene);
		Assert.Equal(1, Game.SelectedMission);
		Do("escape", "tap Home", "wait 0.2");
		Assert.Equal("MainMenu", Scene);
		Do("tap Play", "wait 0.2", "escape");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void Levels_lock_past_the_unlocked_count_and_play_loads_the_game()
	{
		PlayerPrefs.SetInt("unlocked_levels", 3);
		Do("tap Play", "wait 0.2", "tap Mission 1", "wait 0.2");
		Assert.True(Obj("Stage 3").GetComponent<Button>().interactable);
		Assert.False(Obj("Stage 4").GetComponent<Button>().interactable);
		// With 3 unlocked levels, stage 4 must not open the store panel even through LevelClicked,
		// while stage 3 does.
		Find<LevelUIController>().LevelClicked(4);
		Assert.False(Shown("StoreUI"));
		Do("tap Stage 3");
		Assert.Equal(3, Game.SelectedLevel);
		Assert.True(Shown("StoreUI"));
		Log();
		Do("tap Play");
		Assert.True(Shown("Loading"));
		Assert.Contains("interstitial shown", Log());
		Assert.False(AllAds.instance.banner.IsOnScreen);
		Do("wait 0.2");
		Assert.Equal("1", Scene);
	}

	[Fact]
	public void An_earlier_mission_has_every_stage_open_and_back_returns()
	{
		PlayerPrefs.SetInt("unlocked_missions", 2);
		Do("tap Play", "wait 0.2", "tap Mission 1", "wait 0.2");
		// Mission 1 comes before the newest unlocked mission, so every stage lock is hidden.
		// Mission 2 is the newest and is still limited by unlocked_levels.
		Assert.All(Find<LevelUIController>().stagesArray, stageLock => Assert.False(stageLock.activeSelf));
		Do("tap Back", "wait 0.2", "tap Mission 2", "wait 0.2");
		Assert.False(Obj("Stage 2").GetComponent<Button>().interactable);
		Do("escape");
		Assert.Equal("MissionSelection", Scene);
	}

	[Fact]
	public void Finishing_the_newest_level_unlocks_the_next_and_after_ten_the_next_mission()
	{
		var game = Game;
		game.SelectedMission = 1;
		game.SelectedLevel = 1;
		// Two calls on level 1 yield 2 unlocked levels, not 3.
		game.UnlockNextStage();
		game.UnlockNextStage();
		Assert.Equal(2, game.getUnlockedLevels());
		PlayerPrefs.SetInt("unlocked_levels", 10);
		game.SelectedLevel = 10;
		// Finishing level 10 of the newest mission unlocks mission 2 and resets unlocked levels to
		// 1. Repeating it on mission 1, now an earlier mission, changes nothing.
		game.UnlockNextStage();
		Assert.Equal(2, game.getUnlockedMissions());
		Assert.Equal(1, game.getUnlockedLevels());
		game.UnlockNextStage();
		Assert.Equal(1, game.getUnlockedLevels());
		game.SelectedMission = 2;
		PlayerPrefs.SetInt("unlocked_levels", 10);
		// On mission 2 at level 10, the call leaves both counts as they were: 2 missions and 10
		// levels.
		game.UnlockNextStage();
		Assert.Equal(2, game.getUnlockedMissions());
		Assert.Equal(10, game.getUnlockedLevels());
	}

	[Fact]
	public void Bought_items_start_at_zero_add_and_spend_and_last_across_runs()
	{
		var items = Game.storeManager;
		Assert.Equal(0, items.GetMissileCount() + items.GetAirStrikeCount() + items.GetMediPackCount());
		Assert.Equal(-1, items.GetSelectedArmour());
		items.GiveMissile(3);
		// A negative amount subtracts, so the missile count is 3 - 1 = 2 before the restart.
		items.GiveMissile(-1);
		items.GiveAirStrike(2);
		items.GiveMediPack(1);
		items.SetSelectedArmour(2);
		Restart();
		// The manager is fetched again after Restart, and the values saved in the earlier run must
		// reappear.
		items = Game.storeManager;
		Assert.Equal(new[] { 2, 2, 1, 2 }, new[] { items.GetMissileCount(), items.GetAirStrikeCount(), items.GetMediPackCount(), items.GetSelectedArmour() });
	}
}
