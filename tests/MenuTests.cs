/*
 * Works the main menu: panel changes from its buttons, truck and control choices, locked trucks
 * and levels, the quit panel, links, and the loading scene's banner and ad timing. Each test
 * starts from Boot, with the menu loaded, nothing saved and no banners or ad calls recorded.
 */
using System;
using System.IO;
using UnityEngine;
using admob;
using Xunit;

public class MenuTests : Game {

	[Fact]
	public void MenuOpensWithTimeRunningChoicesClearedAndBannerTwoSecondsLater()
	{
		Play("tap SekectTruck1", "tap SelectTiltControls");
		// The state is dirtied, with choices made, a default banner shown and time stopped, before
		// the menu is asked to reload; the load takes effect at the next frame, inside the first
		// wait.
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
		Time.timeScale=0;
		Application.LoadLevel(0);

		// wait 1.9 is 122 frames (1.906 s), and 0.2 s more is 13 frames, reaching 2.109 s, so the
		// banner is pinned to a two-second delay.
		Play("wait 1.9");
		Assert.Equal(1, Time.timeScale);
		Assert.False(MainMenu.Truck1);
		Assert.True(MainMenu.buttonControls);
		Assert.False(MainMenu.tiltControls);
		Assert.Null(Banner);

		Play("wait 0.2");
		Assert.Equal("MediumRectangle at MIDDLE_RIGHT", Banner);
	}

	[Fact]
	public void ButtonsMoveBetweenPanels()
	{
		Play("tap PlayGameButton");
		Assert.Equal(0, Alpha("mainmenuPanel"));
		Assert.Equal(1, Alpha("truckSelectionPanel"));

		Play("tap SekectTruck1");
		Assert.True(MainMenu.Truck1);
		Assert.Equal(0, Alpha("truckSelectionPanel"));
		Assert.Equal(1, Alpha("settingsPanel"));

		Play("tap SelectButtonControls", "tap BacktoMainButtton");
		Assert.Equal(1, Alpha("mainmenuPanel"));
		Assert.Equal(0, Alpha("selectlevelPanel"));
		Assert.Equal(new[] { "BackButtonAD" }, Ads);

		Play("tap SettingsButton");
		Assert.Equal(0, Alpha("mainmenuPanel"));
		Assert.Equal(1, Alpha("settingsPanel"));
	}

	[Theory]
	[InlineData("SelectButtonControls", true, false, false)]
	[InlineData("SelectSteeringControls", false, true, false)]
	[InlineData("SelectTiltControls", false, false, true)]
	public void EachControlChoiceOpensLevelSelectWithOnlyItsFlag(string button, bool buttons, bool steering, bool tilt)
	{
		// All three flags start as the opposite of the expected button flag: all false for
		// buttons, all true for steering and tilt. Each case thus proves that the tapped choice
		// sets its own flag and clears the other two.
		MainMenu.buttonControls=MainMenu.steeringControls=MainMenu.tiltControls=!buttons;
		Play("tap SettingsButton", "tap "+button);
		Assert.Equal(new[] { buttons, steering, tilt }, new[] { MainMenu.buttonControls, MainMenu.steeringControls, MainMenu.tiltControls });
		Assert.Equal(0, Alpha("settingsPanel"));
		Assert.Equal(1, Alpha("selectlevelPanel"));
	}

	[Fact]
	public void Truck2StaysLockedUntilItsFlagIsSet()
	{
		// Tapping SekectTruck1 first makes Truck1 true, so the locked SelectTruck2 tap can be seen
		// to change nothing.
		Play("tap SekectTruck1", "tap PlayGameButton", "tap SelectTruck2");
		Assert.True(MainMenu.Truck1);
		Assert.False(MainMenu.Truck2);
		Assert.Equal(1, Alpha("truckSelectionPanel"));
		Assert.Equal("Locked", GameObject.Find("lockedLabel").GetComponent<UILabel>().text);

		PlayerPrefs.SetInt("TRUCK2", 1);
		Play("tap SelectTruck2");
		Assert.True(MainMenu.Truck2);
		Assert.False(MainMenu.Truck1);
		Assert.Equal(1, Alpha("settingsPanel"));
		Assert.Equal("", GameObject.Find("lockedLabel").GetComponent<UILabel>().text);
		Assert.Equal("", GameObject.Find("unlockdescLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void LockedLevelWaitsForItsFlagThenLoadsThroughTheLoadingScene()
	{
		Play("tap SelectLevel3");
		Assert.Equal(0, Application.loadedLevel);

		PlayerPrefs.SetInt("Level3", 1);
		// There is no new tap: six frames (0.094 s) let the open menu notice the Level3 flag and
		// hide lock3, while lock4 stays shown.
		Play("wait 0.1");
		Assert.Equal(0, Alpha("lock3"));
		Assert.Equal(1, Alpha("lock4"));

		Play("tap SelectLevel3");
		Assert.Equal(1, Application.loadedLevel);
		Play("wait 3.1");
		Assert.Equal("Level 3", Application.loadedLevelName);
	}

	[Fact]
	public void QuitPanelOpensOnEscapeOrButtonAndYesQuits()
	{
		Play("key escape");
		Assert.Equal(1, Alpha("quitgamePanel"));
		Play("tap QuitGameNoButton");
		Assert.Equal(0, Alpha("quitgamePanel"));

		Play("tap QuitGameButton");
		Assert.Equal(1, Alpha("quitgamePanel"));
		Assert.Equal(new[] { "ExitGameAD" }, Ads);
		Assert.False(Player.quit);
		Play("tap QuitGameYesButton");
		Assert.True(Player.quit);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		// OpenURL only prints, so output is captured in a StringWriter; the real writer goes back
		// before the asserts, so a failure leaves the console as it was.
		TextWriter console=Console.Out;
		StringWriter output=new StringWriter();
		Console.SetOut(output);
		Play("tap MoreGamesButton", "tap RateUSButton", "tap PrivacyPolicyButton");
		Console.SetOut(console);

		Assert.Contains("Opens https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
		Assert.Contains("Opens https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME", output.ToString());
		Assert.Contains("Opens https://studio.example/privacy-policy/", output.ToString());
	}

	[Fact]
	public void LoadingScreenShowsItsBannerAdsAfterOneSecondThenLoadsTheChoice()
	{
		// Scene 1 is Loading. wait 0.9 is 58 frames (0.906 s), and 0.2 s more reaches 1.109 s,
		// either side of the one-second ad. After 1.8 s more (115 frames, 2.906 s) it is still
		// loading, and at 3.109 s it has moved to scene 2, Level 1.
		Play("tap SelectLevel1");
		Assert.Equal("MediumRectangle at TOP_CENTER", Banner);
		Play("wait 0.9");
		Assert.Empty(Ads);
		Play("wait 0.2");
		Assert.Equal(new[] { "LoadingScreenAD" }, Ads);
		Play("wait 1.8");
		Assert.Equal(1, Application.loadedLevel);
		Play("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
	}
}
