// Stand-in for the Google Mobile Ads SDK for Unity (namespaces GoogleMobileAds.Api, .Common and
// .Android). No ad network is reached: the Android clients stand in for the phone's ad SDK, so a
// load succeeds at once, an interstitial opens and closes when shown, and a banner shows once
// loaded and hides on Hide. Each shown or hidden ad writes a line.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }

	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize(0, 0);
		public int Width, Height;
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public readonly List<string> TestDevices = new List<string>(), Keywords = new List<string>();
		public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
		public Gender Gender;
		public DateTime? Birthday;
		public bool? ChildDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
			public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool value) { request.ChildDirected = value; return this; }
			public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
			/// <summary>
			/// Build hands back the builder's own request, so builder calls after Build still
			/// change it; the SDK's Build makes a new AdRequest each time.
			/// </summary>
			public AdRequest Build() { return request; }
		}
	}

	/// <summary>Raises the events of an ad as its client reports back.</summary>
	public abstract class AdView : IAdListener
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected static void Raise(EventHandler<EventArgs> e, object sender) { if (e != null) e(sender, EventArgs.Empty); }
		public void FireAdLoaded() { Raise(AdLoaded, this); }
		public void FireAdFailedToLoad(string message) { if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message }); }
		public void FireAdOpened() { Raise(AdOpened, this); }
		public void FireAdClosing() { Raise(AdClosing, this); }
		public void FireAdClosed() { Raise(AdClosed, this); }
		public void FireAdLeftApplication() { Raise(AdLeftApplication, this); }
	}

	public class BannerView : AdView
	{
		readonly IGoogleMobileAdsBannerClient client;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public bool IsLoaded { get { return client.IsLoaded; } }
		public bool IsOnScreen { get { return client.IsOnScreen; } }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Hide() { client.HideBannerView(); }
	}

	public class InterstitialAd : AdView
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd(string adUnitId)
		{
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	public interface IAdListener
	{
		void FireAdLoaded();
		void FireAdFailedToLoad(string message);
		void FireAdOpened();
		void FireAdClosing();
		void FireAdClosed();
		void FireAdLeftApplication();
	}

	public interface IGoogleMobileAdsBannerClient
	{
		bool IsLoaded { get; }
		bool IsOnScreen { get; }
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
	}

	public interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
	}
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Api;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		readonly IAdListener listener;
		AdPosition position;
		public bool IsLoaded { get; private set; }
		public bool IsOnScreen { get; private set; }

		public AndroidBannerClient(IAdListener listener) { this.listener = listener; }

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

		/// <summary>
		/// Neither client here reads the request or raises AdFailedToLoad, unlike the SDK, which
		/// can fail a load and then raises that event.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			IsLoaded = true;
			listener.FireAdLoaded();
			ShowBannerView();
		}

		public void ShowBannerView()
		{
			if (!IsLoaded || IsOnScreen) return;
			IsOnScreen = true;
			Debug.Log("Ad: banner shown at the " + position.ToString().ToLower());
		}

		public void HideBannerView()
		{
			if (!IsOnScreen) return;
			IsOnScreen = false;
			Debug.Log("Ad: banner hidden");
		}
	}

	public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		bool loaded;

		public AndroidInterstitialClient(IAdListener listener) { this.listener = listener; }

		/// <summary>
		/// The ad unit ID is ignored here, while the SDK's client creates its interstitial for that
		/// ID.
		/// </summary>
		public void CreateInterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			listener.FireAdLoaded();
		}

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("Ad: interstitial shown");
			// All three events fire before Show returns, whereas the SDK raises AdClosed only when
			// the player dismisses the ad.
			listener.FireAdOpened();
			listener.FireAdClosing();
			listener.FireAdClosed();
		}
	}
}
