/*
 * Play-driven tests for the splash, title and map scenes. Each test starts a scene by build index
 * and runs script commands such as wait, click, key and tap. It then checks the printed text
 * returned by Start or Run, the object descriptions from Show, and Player state. PlayerPrefs flags
 * set before Start decide which map buildings are unlocked. Index 0 is the splash, 1 the title and
 * 2 the map, and higher indexes are building screens.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class TitleAndMapTests : Play
{
	[Fact]
	public void SplashPlaysTheLogoThenOpensTheTitleAfterTwoAndAHalfSeconds()
	{
		// 2.4 seconds stays just under the 2.5-second switch, so the title load is printed only
		// after the extra 0.2 seconds, at 2.6.
		Start(0, "wait 2.4");
		Assert.DoesNotContain("(off)", Show("CompanyLogo"));
		Assert.Equal(0, Player.scene);
		Assert.Contains("scene 1 title", Run("wait 0.2"));
	}

	[Fact]
	public void TitleAnimatesAndPlayOpensTheMap()
	{
		Start(1, "wait 1.5");
		// Each regex demands a nonzero first digit in the z rotation, so it fails if the title or
		// bulb has not turned after 1.5 seconds.
		Assert.Matches(@"at \(-1\.19, 1\.04, 0\) .* rotation \(0, 0, [1-9]", Show("Title"));
		Assert.Matches(@"rotation \(0, 0, [1-9]", Show("LightBulb1"));
		Assert.Contains("animator BoyMainAnimation", Show("boy"));
		Assert.Contains("animator GirlMainAnimation", Show("girl"));
		Run("click Canvas/Play");
		Assert.Contains("at (0.73, -0.29, 0) scale (1, 1, 1) rotation (0, 0, 0) particles playing", Show("Hit"));
		// The Hit particles start at once on the click, while the map load comes only after a
		// delay that ends within 0.8 seconds.
		Assert.Contains("scene 2 map", Run("wait 0.8"));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheStore()
	{
		string printed = Start(1, "wait 0.1", "click Canvas/RateUs", "click Canvas/MoreGames");
		Assert.Contains("open market://details?id=com.example.wedding", printed);
		Assert.Contains("open market://search?q=pub:Pebble Works", printed);
	}

	[Fact]
	public void ReturningToTheTitleLeavesOneBackgroundMusicThatIsKeptAcrossLoads()
	{
		// After a Play and Home round trip, Single fails if coming back to the title created a
		// second BackgroundMusic root.
		Start(1, "click Canvas/Play", "wait 1", "click Canvas/Home", "wait 1");
		Assert.Equal(1, Player.scene);
		GameObject music = Player.Roots.Single(o => o.name == "BackgroundMusic");
		Run("click Canvas/Play", "wait 1");
		// Assert.Same requires the very same object after another load, not a fresh copy with the
		// same name.
		Assert.Same(music, GameObject.Find("BackgroundMusic"));
		Assert.Contains("playing", Show("BackgroundMusic"));
	}

	[Fact]
	public void EscapeOpensTheExitPopupAndNoClosesIt()
	{
		Start(1, "key Escape");
		Assert.Contains(": active", Show("Canvas/ExitPopBg"));
		Assert.Contains(": inactive", Show("Canvas/Play"));
		Assert.Contains(": inactive", Show("Canvas/RateUs"));
		Run("click Canvas/ExitPopBg/No");
		Assert.Contains(": inactive", Show("Canvas/ExitPopBg"));
		Assert.DoesNotContain("inactive", Show("Canvas/Play") + Show("Canvas/RateUs"));
	}

	[Fact]
	public void EscapeWhileThePopupIsOpenDoesNotOpenItAgain()
	{
		string printed = Start(1, "key Escape", "key Escape");
		// The log line must appear exactly once, so a second Escape while the popup is open must
		// not run the exit handler again.
		Assert.Single(printed.Split('\n'), l => l == "Exit Button Pressed");
	}

	[Fact]
	public void YesQuits()
	{
		Assert.Contains("quit", Start(1, "key Escape", "click Canvas/ExitPopBg/Yes"));
		Assert.True(Player.quit);
	}

	[Fact]
	public void SceneOpensCoveredFadesInAndIsCoveredAgainBeforeALoad()
	{
		Start(1, "wait 0.05");
		// GUI.color.a tracks the fade overlay. It is nearly opaque at 0.05 seconds and zero 1.5
		// seconds later. Half a second after Play it is back above 0.3, before the load.
		Assert.True(GUI.color.a > 0.9f);
		Run("wait 1.5");
		Assert.Equal(0f, GUI.color.a);
		Run("click Canvas/Play", "wait 0.5");
		Assert.True(GUI.color.a > 0.3f);
	}

	[Fact]
	public void MapZoomsInAndIgnoresTapsUntilTheZoomEnds()
	{
		// While the camera zooms, a tap on building 0 prints nothing. Once the size reaches 3.2,
		// the same tap reports it.
		Assert.DoesNotContain("BuildingNo0", Start(2, "tap -0.3 -2.5"));
		Assert.Contains("size 3.2", Run("wait 1", "show Main Camera"));
		Assert.Contains("BuildingNo0", Run("tap -0.3 -2.5"));
	}

	[Fact]
	public void BuildingStaysGreyAndLockedUntilItsFlagIsSavedAndStaysOpenAfterARestart()
	{
		Start(2, "wait 0.1");
		Assert.Contains("colour (0.5, 0.5, 0.5, 1)", Show("BuildingNo1"));
		Assert.Contains(": active", Show("BuildingNo1/lock"));
		PlayerPrefs.SetInt("BridePart", 1);
		// Restarting the map keeps the saved flag, so the building turns white and its lock child
		// is gone entirely, not just hidden.
		Start(2, "wait 0.1");
		Assert.Contains("colour (1, 1, 1, 1)", Show("BuildingNo1"));
		Assert.Contains("error: no object", Show("BuildingNo1/lock"));
	}

	[Theory]
	[InlineData("-0.3 -2.5", "(-1.5, -1.65, 0)", 3)]
	[InlineData("1.6 0.6", "(0.79, -0.14, 0)", 4)]
	[InlineData("-2.6 -1.2", "(-1.55, -1.55, 0)", 7)]
	[InlineData("-4.6 -2.3", "(-3.8, -2.68, 0)", 9)]
	[InlineData("-3.6 1.6", "(-3.21, 0.61, 0)", 12)]
	[InlineData("3.8 1.8", "(3, 0.94, 0)", 13)]
	public void TappingAnUnlockedBuildingDrivesTheCarShowsTheInterstitialAndOpensItsScreen(string building, string routeEnd, int buildIndex)
	{
		// All five flags unlock every building. Each row gives the tap point, where the car must
		// end and the build index that loads.
		foreach (string flag in new[] { "BridePart", "GroomPart", "DecorationOfPartyHall", "PartyCakeMaking", "PartyTableArrangement" }) PlayerPrefs.SetInt(flag, 1);
		// The 1.1-second wait lets the zoom finish. The interstitial must appear within 2.2
		// seconds of the tap, and the screen loads one second after that.
		Assert.Contains("ad: interstitial shown", Start(2, "wait 1.1", "tap " + building, "wait 2.2"));
		Assert.Contains("Car: active at " + routeEnd, Show("Car"));
		Run("wait 1");
		Assert.Equal(buildIndex, Player.scene);
	}

	[Fact]
	public void TappingALockedBuildingDoesNothing()
	{
		string printed = Start(2, "wait 1.1", "tap 1.6 0.6", "wait 3");
		Assert.DoesNotContain("BuildingNo1", printed);
		// With no flags saved, the car never leaves its starting position.
		Assert.Contains("Car: active at (1.5, -1.8, 0)", Show("Car"));
		Assert.Equal(2, Player.scene);
	}

	[Fact]
	public void FirstAdsManagerConfiguresEverythingAndALaterOneChangesNothing()
	{
		Assert.Contains("ad: banner shown at Top (ca-app-pub-0000000000000000/1000000001)", Start(1, "wait 0.1"));
		// Loading the map adds a second manager. The settings changed on it print nothing, and the
		// static calls below still use the first manager's Top banner and package.
		Game.Start(2);
		TsAdsManager later = GameObject.Find("TsAdsManager").GetComponent<TsAdsManager>();
		later.BannerPosition = AMPosition.Bottom;
		later.GooglePackage = "com.example.other";
		Assert.DoesNotContain("ad:", Run("wait 0.1"));
		TsAdsManager.RateUs();
		TsAdsManager.ShowAdmobInterstitial();
		TsAdsManager.ShowUnityAd();
		TsAdsManager.ShowChartboost();
		TsAdsManager.HideAdmob();
		TsAdsManager.VisibleAdmob();
		// Run with no commands returns only the output of the static calls above, in the order
		// they were made.
		Assert.Equal(new[] { "open market://details?id=com.example.wedding", "ad: interstitial shown (ca-app-pub-0000000000000000/1000000002)",
			"ad: unity ad shown (1000003)", "ad: chartboost interstitial shown at Default", "ad: banner hidden (ca-app-pub-0000000000000000/1000000001)",
			"ad: banner shown at Top (ca-app-pub-0000000000000000/1000000001)" }, Run().Trim().Split('\n'));
	}

	[Fact]
	public void TheNextTripFromTheMapShowsAnInterstitialAgain()
	{
		PlayerPrefs.SetInt("BridePart", 1);
		Start(2, "wait 1.1", "tap 1.6 0.6", "wait 3.5");
		// After one full trip, restarting the map and repeating the tap must show the interstitial
		// again.
		Assert.Contains("ad: interstitial shown", Start(2, "wait 1.1", "tap 1.6 0.6", "wait 2.2"));
	}

	[Fact]
	public void UnityAdFallsBackToTheAdMobInterstitialWhenNotReady()
	{
		Game.Start(1);
		// The Unity id is emptied before the first wait lets the manager set up, so ShowUnityAd is
		// not ready and falls back to the AdMob interstitial.
		GameObject.Find("TsAdsManager").GetComponent<TsAdsManager>().PSUnityID = "";
		Run("wait 0.1");
		TsAdsManager.ShowUnityAd();
		Assert.Equal("ad: interstitial shown (ca-app-pub-0000000000000000/1000000002)", Run().Trim());
	}

	[Fact]
	public void HomeButtonOpensTheTitleAfterItsDelay()
	{
		// The Home delay falls between 0.4 and 0.6 seconds.
		Start(2, "wait 0.1", "click Canvas/Home", "wait 0.4");
		Assert.Equal(2, Player.scene);
		Assert.Contains("scene 1 title", Run("wait 0.2"));
	}

	[Fact]
	public void EffectsPlayOverEachOtherWhileTheLoopIsReplacedAndStopped()
	{
		Start(1, "wait 0.1");
		SoundManager sounds = SoundManager.instance;
		sounds.PlayLoop(sounds.LetsPlay);
		sounds.PlayEffect(sounds.buttonClick);
		sounds.PlayEffect(sounds.itemClick);
		sounds.PlayLoop(sounds.LetsFixIt);
		// The one-shot effects play together on one source, and the second PlayLoop replaces the
		// loop clip. StopLoop then clears the clip and stops it.
		Assert.Contains("audio letsFixIt playing one-shots buttonClick,itemClick", Show("SoundManager"));
		sounds.StopLoop(sounds.LetsFixIt);
		Assert.Contains("audio - stopped", Show("SoundManager"));
	}
}
