/*
 * Drives the main menu through the shared GameTest helpers: Do plays scripted taps, waits and key
 * presses, Log returns the recorded engine messages, and Shown, Find and Scene inspect the result.
 * Each test checks the scene, panel, audio, ad or URL effects of one group of menu buttons. A bare
 * Log() call drains earlier entries, so the next assertion sees only what the following taps
 * produced.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Menu_opens_with_its_music_and_the_ad_object()
	{
		Assert.Contains("plays menu_music", Log());
		Assert.True(Shown("No Ads"));
	}

	[Fact]
	public void Play_loads_mission_selection_after_the_click()
	{
		Do("tap Play");
		Assert.Equal("MainMenu", Scene);
		// Right after the tap the scene is still MainMenu; it changes only after 0.2 seconds, so
		// the load follows the click delay.
		Do("wait 0.2");
		Assert.Equal("MissionSelection", Scene);
	}

	[Fact]
	public void Settings_flip_music_at_once_and_sound_for_the_clicks()
	{
		Do("tap Settings");
		var options = Find<OptionsUIController>();
		Log();
		Do("tap Music");
		Assert.False(Constants.isMusicOn());
		Assert.Equal("off", options.Music.sprite.name);
		Assert.Contains("stops menu_music", Log());
		Do("tap Music");
		Assert.Contains("plays menu_music", Log());
		Do("tap Sound", "tap Back");
		Assert.False(Constants.isSoundOn());
		Assert.Equal("off", options.Sound.sprite.name);
		// With sound now off, tapping Sound and Back must log no click, even though music switched
		// immediately above.
		Assert.DoesNotContain("button_click", Log());
		Assert.False(Shown("SettingsUI"));
	}

	[Fact]
	public void Store_panel_opens_and_buying_plays_the_click()
	{
		Do("tap Store");
		Assert.True(Shown("StoreUI"));
		Log();
		Do("tap Buy No Ads");
		Assert.Contains("plays button_click", Log());
	}

	[Fact]
	public void Links_open_the_store_pages()
	{
		Do("tap Rate", "wait 0.2", "tap Exit", "tap Rate Us", "tap More Games", "tap Game3");
		string log = Log();
		// Rate and Rate Us both open the app's own page, giving two matches. With the developer
		// page, one more OpenURL comes from the remaining taps, for four in total.
		Assert.Equal(2, Regex.Matches(log, Regex.Escape("OpenURL: " + Constants.GetAppURI())).Count);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", log);
		Assert.Equal(4, Regex.Matches(log, "OpenURL").Count);
	}

	[Fact]
	public void More_games_panel_shows_and_hides_with_a_video()
	{
		var more = Find<MainMenuUiController>().MG;
		Do("tap More Games", "wait 0.2");
		Assert.Equal(1f, more.alpha);
		Assert.True(more.interactable && more.blocksRaycasts);
		Do("tap Game1", "tap Back", "wait 0.2");
		Assert.Equal(0f, more.alpha);
		Assert.False(more.interactable || more.blocksRaycasts);
		string log = Log();
		Assert.Contains("OpenURL", log);
		Assert.Contains("rewarded video shown (Unity)", log);
	}

	[Fact]
	public void Exit_dialog_closes_on_escape_and_no_and_quits_on_yes()
	{
		Do("tap Exit");
		Assert.True(Shown("ExitUI"));
		Assert.Contains("static ad shown", Log());
		Do("escape");
		Assert.False(Shown("ExitUI"));
		Do("tap Exit", "tap No");
		Assert.False(Shown("ExitUI"));
		Assert.False(Engine.quit);
		Do("tap Exit", "tap Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Watch_video_shows_a_rewarded_video()
	{
		Log();
		Do("tap Free Video");
		Assert.Contains("rewarded video shown (Unity)", Log());
	}

	[Fact]
	public void Purchases_remove_ads_and_credit_coins_under_the_keys_the_game_reads()
	{
		// Call invokes PurchaseSuccesCb with argument 0. One frame runs before the checks, so the
		// ad object and banner update first.
		Call(Find<MainMenuUiController>(), "PurchaseSuccesCb", 0);
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("AddsBought"));
		Assert.False(Shown("No Ads"));
		Assert.False(AllAds.instance.banner.IsOnScreen);
		PlayerPrefs.SetInt("TotalCoins", 50);
		var purchase = Find<purchase_succeeded>();
		purchase.coins1PurchaseSuccessCb();
		purchase.coins4PurchaseSuccessCb();
		// coins1 credits the first deal and coins4 the fourth, so TotalCoins should be 50 plus
		// deals_prices[0] and deals_prices[3].
		Assert.Equal(50 + store.deals_prices[0] + store.deals_prices[3], PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("SendMessage coins_increased", Log());
	}

	[Fact]
	public void Congratulations_show_and_hide()
	{
		Do("tap Store", "tap Done");
		Assert.True(Shown("Congratulations"));
		Do("tap OK");
		Assert.False(Shown("Congratulations"));
	}
}
