/*
 * Checks the ad calls against the log: each ad that shows writes a line with "shown", and the
 * banner reports IsOnScreen and IsLoaded. The first test finds each ad at the moment the game asks
 * for it. The second buys ad removal and expects no ad output, in this run and in a new run.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void Interstitials_banner_and_static_ads_show_at_their_moments()
	{
		Assert.True(AllAds.instance.banner.IsOnScreen);
		// Reading the log here only throws away what the game logged while starting, so the next
		// read holds just the banner call.
		Log();
		Find<GoogleMobileAdsImplement>().ShowBanner();
		Assert.Contains("banner shown", Log());
		Play(1, 1, false);
		Assert.Contains("interstitial shown", Log());
		Assert.False(AllAds.instance.banner.IsOnScreen);
		AllAds.instance.banner.Show();
		Do("tap Tap To Play", "press Fire");
		Assert.False(AllAds.instance.banner.IsOnScreen);
		Do("tap Pause", "tap Store");
		string log = Log();
		Assert.Contains("static ad shown (Unity)", log);
		Assert.Contains("static ad shown (Heyzap)", log);
	}

	[Fact]
	public void Bought_ads_stop_the_banner_interstitials_and_mediation_ads()
	{
		Log();
		Find<purchase_succeeded>().ads_purchased_CB();
		Assert.False(purchase_succeeded.should_show_ads);
		AllAds.instance.ShowAdmobInterstetials();
		AllAds.instance.ShowHeyzAppInterstetials();
		AllAds.instance.ShowUnityVideo();
		Assert.DoesNotContain(" shown", Log());
		// Restart begins a new run that keeps the PlayerPrefs, so the checks below show whether
		// the purchase outlasts the run.
		Restart();
		Engine.Frame();
		Assert.False(Shown("No Ads"));
		Assert.False(AllAds.instance.banner.IsLoaded);
		Play(1, 1, false);
		Assert.DoesNotContain(" shown", Log());
	}
}
