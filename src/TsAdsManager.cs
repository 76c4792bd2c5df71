using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;

public enum AMPosition
{
	Top,
	Bottom
}

public enum AccountName
{
	JalvaNex,
	GarleTec,
	BrameFen,
	TalriZa,
	BrataLio,
	SelvaLin,
	RenbeBex
}
	
/// <summary>
/// Configuration lives in static fields, so it is taken from the first instance that starts and
/// kept for the rest of the run.
/// </summary>
public class TsAdsManager : MonoBehaviour 
{
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;
	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public AccountName GameAccount;

	public bool IOSBannerTest = false;


	static string AMBannerLoc = null;
	static string AMInterstitialLoc;
	static string AndroidUnityIDLoc;
	static string IOSUnityIDLoc;
	static string AppleUrlLoc;
	static string BannerPosLoc;
	static string GooglePackageLoc;
	static string AccountNameLoc;
	static bool BannerTestLoc;
	public static bool FirstTimeFlag = false;


	void Start()
	{
		// Later instances skip setup entirely, and their inspector values are ignored.
		if (FirstTimeFlag == false) 
		{
			FirstTimeFlag = true;

			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();

			// The Apple values are copied on iOS and the PS values elsewhere, so these IDs are the
			// ones the ad calls below use.
#if UNITY_IOS
			AMBannerLoc = APBannerID;
			AMInterstitialLoc = APInterstitialID;
			IOSUnityIDLoc = APUnityID;
			AppleUrlLoc = AppleURL;
#else
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
#endif
			GooglePackageLoc = GooglePackage;

			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			InitializeChartboost ();


		}
	}

	private static void InitializeAdmobBanner()
	{
		// Compares against the enum name. Any value other than Top places the banner at the
		// bottom.
		if (BannerPosLoc.Equals("Top")) 
		{
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} 
		else
		{
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		banner.LoadAd (createAdRequest ());
		banner.Show ();
	}

	public static void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd (AMInterstitialLoc); 
		interstitial.LoadAd (createAdRequest());
	}
	public static void ShowAdmobInterstitial()
	{
		// Start must have run first, because interstitial stays null until then. A shown
		// interstitial is spent, so the next one is loaded at once.
		if (interstitial.IsLoaded ())
		{
			interstitial.Show();
			InitializeAdmobInterstitial ();
		}
	}

	private static AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.TagForChildDirectedTreatment(true)
			.Build();
	}

	public static BannerView banner;
	public static InterstitialAd interstitial;


	/*-------------------------Show and Hide Banner Ad------------------------*/

	public static void VisibleAdmob()
	{
		
		banner.Show ();

	}
	public static void HideAdmob()
	{
		banner.Hide ();

	}



	public void InitializeUnityAds()
	{
		string myGameId = null;
#if UNITY_IOS
		myGameId = IOSUnityIDLoc;
#else
		myGameId =  AndroidUnityIDLoc;
#endif

		if (UnityEngine.Advertisements.Advertisement.isSupported) 
		{
			UnityEngine.Advertisements.Advertisement.Initialize (myGameId);
		}

	}
	/// <summary>
	/// Falls back to the AdMob interstitial whenever Unity Ads reports it is not ready.
	/// </summary>
	public static void ShowUnityAd()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady()) 
		{
			UnityEngine.Advertisements.Advertisement.Show ();
		} 
		else
		{
			ShowAdmobInterstitial ();
		}
		
	}

	void InitializeChartboost()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);

	}
	public static void ShowChartboost()
	{
		Chartboost.showInterstitial (CBLocation.Default);

	}

	public static void RateUs()
	{
#if UNITY_IOS
		Application.OpenURL (AppleUrlLoc);
#else
		Application.OpenURL ("market://details?id=" + GooglePackageLoc);
#endif
	}


	public static void LoadMoreFun()
	{
		// Matches on the enum name strings. An account with no matching branch opens nothing.
		if (AccountNameLoc.Equals ("JalvaNex")) 
		{
			Application.OpenURL ("market://search?q=pub:Pebble Works");
		}
		else if (AccountNameLoc.Equals ("GarleTec")) 
		{
			Application.OpenURL ("market://search?q=pub:Lantern Forge");
		}

		else if (AccountNameLoc.Equals ("BrameFen")) 
		{
			Application.OpenURL ("market://search?q=pub:Harbor Pixel");
		}
		else if (AccountNameLoc.Equals ("TalriZa")) 
		{
			Application.OpenURL ("market://search?q=pub:Quartz Owl");
		}
		else if (AccountNameLoc.Equals ("BrataLio")) 
		{
			Application.OpenURL ("market://search?q=pub:Copper Kite");
		}
		else if (AccountNameLoc.Equals ("SelvaLin")) 
		{
			Application.OpenURL ("market://search?q=pub:Velvet Comet");
		}
		else if (AccountNameLoc.Equals ("RenbeBex")) 
		{
			Application.OpenURL ("market://search?q=pub:Amber Meadow");
		}
	}
}
