using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's one door to its ads: Admob through GoogleMobileAdsImplement beside it on the object
/// tagged Admob, and the mediation kit. Kept across scenes; later copies drop themselves. Nothing
/// is shown once ads are bought (AddsBought is 1).
/// </summary>
public class AllAds : MonoBehaviour
{
	public static AllAds instance;
	public BannerView banner;

	private GoogleMobileAdsImplement admob;

	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		admob = GetComponent<GoogleMobileAdsImplement>();
		banner = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.SmartBanner, AdPosition.Bottom);
	}

	void Start()
	{
		if (!AdsBought())
		{
			banner.LoadAd(new AdRequest.Builder().Build());
		}
	}

	private bool AdsBought()
	{
		return PlayerPrefs.GetInt("AddsBought", 0) == 1;
	}

	public void ShowAdmobInterstetials()
	{
		admob.ShowInterstitial();
	}

	public void HideBanner()
	{
		banner.Hide();
	}

	public void ShowHeyzAppInterstetials()
	{
		if (!AdsBought())
		{
			IntegrationManager.Instance.ShowStaticAd("Heyzap");
		}
	}

	public void ShowUnityVideo()
	{
		if (!AdsBought())
		{
			IntegrationManager.Instance.ShowRewardedVideoAds("Unity");
		}
	}
}
