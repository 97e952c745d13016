using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsImplement : MonoBehaviour {
	
	private static bool objCreated = false;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	private void Awake()
	{
		
		if (!objCreated)
		{
			DontDestroyOnLoad(this.gameObject);
			objCreated = true; 
		}else{
			Destroy(this.gameObject);
		}
	}
	
	
	public string adBackgroundColor = "9B30FF";

	private void Start() {
		
		if(PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			print("Admob- start returning: ads bought");
			return;
		}

        RequestInterstitial();
	}
	
	private void InitBannerForSingleObj() {

		if(PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			print("Admob- start returning: ads bought");
			return;
		}
		RequestBanner();
	}


	public void ShowInterstitial() {

		if(PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			print("Admob- start returning: ads bought");
			return;
		}

		
		if (interstitial.IsLoaded()) {
			print("Admob- Showing Interstitial Ad");
			interstitial.Show();
		} else {
			print("Admob- Interstitial is not ready yet.");
			interstitial.LoadAd (createAdRequest ());
		}
	}
	
	public void ShowBanner()
	{
		print ("Admob- Showing Banner Ad");
		if(PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			print("Admob- start returning: ads bought");
			return;
		}
		if (bannerView == null) {
			InitBannerForSingleObj ();
		}
		bannerView.Show ();
	}

	public void HideBanner()
	{
		print ("Admob- Hide Banner Ad");
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	private void OnGUI() {
	}
	
	private void RequestBanner()
	{
        #if UNITY_ANDROID
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        #elif UNITY_IPHONE
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		#endif

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load the banner with the request.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
        #if UNITY_ANDROID
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		#elif UNITY_IPHONE
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		#endif
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closed.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load the interstitial with the request.
		interstitial.LoadAd(createAdRequest());
	}
	
	private AdRequest createAdRequest() {
		return new AdRequest.Builder()
			
			.AddTestDevice("SIMULATOR")      // My test device.
			
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // An example device ID
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", adBackgroundColor)
			.Build();
		
	}
	//BANNER
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{	
		print("Admob- HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleFailedToReceiveAd event received with message: "+ args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("Admob- HandleAdOpened event received");
	}
	
	private void HandleAdClosing(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleAdLeftApplication event received");
	}
	
	//INTERSTITIAL
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{	print("Admob- HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleInterstitialFailedToLoad event received with message: "+ args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialOpened event received");
	}
	
	private void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosed event received");
		interstitial.LoadAd (createAdRequest ());
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLeftApplication event received");
	}
}
