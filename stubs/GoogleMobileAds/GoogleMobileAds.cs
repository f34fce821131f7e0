// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: nothing is
// fetched or shown; loads succeed while the network is reachable, and each call is logged. See README.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// Ignores the device id and returns the same builder; the SDK's builder records it so
			/// that device gets test ads.
			/// </summary>
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		string adUnitId;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("banner loaded and shown: " + adUnitId); }
		public void Show() { Debug.Log("banner shown: " + adUnitId); }
		public void Hide() { Debug.Log("banner hidden: " + adUnitId); }
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs());
				return;
			}
			loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Debug.Log("interstitial shown: " + adUnitId);
			loaded = false;
		}
	}
}
