// Stand-in for the Google Mobile Ads plug-in, a plain ad service: its views print what they would
// show. AdPosition and the client interfaces are the plug-in's own files in src/GoogleMobileAds.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;
		bool loaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) => loaded = true;

		public void Show()
		{
			if (loaded) Console.WriteLine("ad: banner shown at " + position + " (" + adUnitId + ")");
		}

		public void Hide() => Console.WriteLine("ad: banner hidden (" + adUnitId + ")");
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) => loaded = true;

		public bool IsLoaded() => loaded;

		// Shows only once loaded, and only once: a shown interstitial is spent.
		public void Show()
		{
			if (loaded) Console.WriteLine("ad: interstitial shown (" + adUnitId + ")");
			loaded = false;
		}
	}
}
