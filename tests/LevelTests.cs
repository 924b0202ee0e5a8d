/*
 * Drives levels from the menu through the loading scene with InLevel, then feeds taps, station and
 * hit commands and waits, and checks panel alphas, active objects, the banner, recorded ad
 * placements, saved flags and the loaded scene. Level N is scene N+1, after Main Menu at 0 and
 * Loading at 1. Each wait becomes whole frames of 1/64 s, so pairs such as wait 9.9 and wait 0.2
 * bracket a ten-second timer: 634 frames reach 9.906 s, and 13 more reach 10.109 s.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game {

	/// <summary>
	/// Counts the loaded scene's objects by name; Instantiate names each clone with "(Clone)" and
	/// adds it to that list, so this tallies wrecks.
	/// </summary>
	static int Count(string name)
	{
		return Player.objects.FindAll(o => o.name==name).Count;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LevelStartsFreshWithTheChosenTruck(bool truck1)
	{
		if(truck1)
		{
			Play("tap SekectTruck1");
		}
		// These statics are set to spent values before the level loads, so the asserts below show
		// that the level resets health, stations and both end flags rather than inheriting them.
		General.tankerHealth=0;
		General.levelstationscounter=5;
		General.gameover=General.levelcomplete=true;
		InLevel(1);

		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, General.tankerHealth);
		Assert.Equal(0, General.levelstationscounter);
		Assert.False(General.gameover || General.levelcomplete);
		// With no truck tapped, truck2 is expected to be the one shown.
		Assert.Equal(truck1, Active("truck1"));
		Assert.Equal(!truck1, Active("truck2"));
		Assert.Equal(2, GameObject.Find("General").GetComponent<General>().levelStations);
		Assert.False(Active("adContainerPanels"));
		Assert.Equal("Banner at TOP_RIGHT", Banner);
	}

	[Fact]
	public void GearSwapsPedalsAndLeverAndCameraButtonSwapsCameras()
	{
		InLevel(1);
		Play("tap ToggleGear");
		Assert.False(Active("gasPedal"));
		Assert.True(Active("brakePedal"));
		Assert.Equal("Reverse", GameObject.Find("gearLever").GetComponent<UISprite>().spriteName);
		Play("tap ToggleGear");
		Assert.True(Active("gasPedal"));
		Assert.False(Active("brakePedal"));
		Assert.Equal("Forward", GameObject.Find("gearLever").GetComponent<UISprite>().spriteName);

		Play("tap ChangeCamera");
		Assert.False(Active("mainCamera"));
		Assert.True(Active("cameraSecondaryTruck1") && Active("cameraSecondaryTruck2"));
		Play("tap ChangeCamera");
		Assert.True(Active("mainCamera"));
		Assert.False(Active("cameraSecondaryTruck1") || Active("cameraSecondaryTruck2"));
	}

	[Fact]
	public void PauseStopsEverythingAndResumeUndoesIt()
	{
		// The steering flag is set first so that pausing can be seen to clear it and resuming to
		// restore it.
		Play("tap SelectSteeringControls");
		InLevel(1);
		Play("tap PauseGameButton");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Alpha("pausePanel"));
		Assert.Equal(0, Alpha("controlsPanel"));
		Assert.Equal("MediumRectangle at MIDDLE_RIGHT", Banner);
		Assert.True(Active("adContainerPanels"));
		Assert.Equal(new[] { "LoadingScreenAD", "PauseGameAD" }, Ads);
		Assert.False(Active("canvasObject"));
		Assert.False(GameObject.Find("mainCamera").GetComponent<AudioListener>().enabled);
		Assert.False(MainMenu.steeringControls);

		Play("tap ResumeGameButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Alpha("pausePanel"));
		Assert.Equal(1, Alpha("controlsPanel"));
		Assert.Equal("Banner at TOP_RIGHT", Banner);
		Assert.False(Active("adContainerPanels"));
		Assert.True(Active("canvasObject"));
		Assert.True(GameObject.Find("mainCamera").GetComponent<AudioListener>().enabled);
		Assert.True(MainMenu.steeringControls);
	}

	[Fact]
	public void NoBannerInALevelOnceAdsAreRemoved()
	{
		// With ADSUNLOCK set, the TOP_CENTER medium rectangle left by the loading scene is
		// expected to stay through the level's start, pause and resume.
		PlayerPrefs.SetInt("ADSUNLOCK", 1);
		InLevel(1);
		Assert.Equal("MediumRectangle at TOP_CENTER", Banner);
		Play("tap PauseGameButton");
		Assert.Equal("MediumRectangle at TOP_CENTER", Banner);
		Play("tap ResumeGameButton");
		Assert.Equal("MediumRectangle at TOP_CENTER", Banner);
	}

	[Fact]
	public void EscapeOpensTheQuitPanelNoResumesYesQuits()
	{
		InLevel(1);
		Play("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Alpha("quitgamePanel"));
		Assert.Equal("MediumRectangle at MIDDLE_RIGHT", Banner);

		Play("tap QuitGameNoButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Alpha("quitgamePanel"));
		Assert.Equal("Banner at TOP_RIGHT", Banner);

		Play("tap QuitGameYesButton");
		Assert.True(Player.quit);
	}

	[Fact]
	public void ReachingTheTargetCompletesTheLevelAfterTheTimer()
	{
		InLevel(1);
		// Two stations meet level 1's target of two; 9.9 s is 634 frames (9.906 s), short of the
		// timer, and 0.2 s more is 13 frames (10.109 s), past it.
		Play("station", "station", "wait 9.9");
		Assert.Equal(0, Alpha("completedPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level2"));

		Play("wait 0.2", "wait 1");
		Assert.Equal(1, Alpha("completedPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "LoadingScreenAD", "LevelCompletedAD" }, Ads);
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
	}

	[Theory]
	[InlineData(8, 2)]
	[InlineData(10, 4)]
	public void ALevelCompletesAtItsOwnStationTarget(int level, int stations)
	{
		InLevel(level);
		// The loop stops one station short of the target, and 11 s is past the timer, so a hidden
		// panel shows that the target was not met; the last station then completes the level.
		for(int station=1; station<stations; station++)
		{
			Play("station");
		}
		Play("wait 11");
		Assert.Equal(0, Alpha("completedPanel"));
		Play("station", "wait 11");
		Assert.Equal(1, Alpha("completedPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"+(level+1)));
	}

	[Fact]
	public void FinishingLevel6UnlocksTruck2AndLevel7()
	{
		InLevel(6);
		// wait 10.1 is 646 frames, 10.094 s, just past the timer.
		Play("station", "station", "wait 10.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Level7"));
		Assert.Equal(1, PlayerPrefs.GetInt("TRUCK2"));
	}

	[Fact]
	public void Truck1GivesWayToItsWreckAndTheGameIsOverAfterTheTimer()
	{
		Play("tap SekectTruck1");
		InLevel(1);
		// This brings health from 100 to 0.
		Play("hit 100");
		Assert.False(Active("truck1"));
		Assert.True(Active("destroyedTanker2(Clone)"));
		Assert.True(GameObject.Find("explosionSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, Alpha("controlsPanel"));

		Play("wait 9.9");
		Assert.Equal(0, Alpha("gameoverPanel"));
		Play("wait 0.2");
		Assert.Equal(1, Alpha("gameoverPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "LoadingScreenAD", "LevelFailedAD" }, Ads);
	}

	[Fact]
	public void Truck2WrecksOnceWhateverTheDamageAfter()
	{
		InLevel(1);
		Play("hit 60");
		Assert.True(Active("truck2"));
		// The second hit takes health from 40 to -20; the later hits, before and after the
		// ten-second timer, must add no second wreck and no second LevelFailedAD.
		Play("hit 60", "hit 10", "wait 10.1", "hit 10", "wait 1");
		Assert.False(Active("truck2"));
		Assert.Equal(1, Count("destroyedTanker(Clone)"));
		Assert.Equal(0, Count("destroyedTanker2(Clone)"));
		Assert.Equal(new[] { "LoadingScreenAD", "LevelFailedAD" }, Ads);
	}

	[Fact]
	public void NextRestartAndMainMenuLeaveTheLevel()
	{
		InLevel(1);
		// Level 2 is scene 3. RestartButton reloads it with the station count cleared, and
		// MainMenuButton goes first to scene 1, Loading, then to the menu after 3.1 s.
		Play("station", "station", "wait 10.1", "tap NextLevelButton");
		Assert.Equal("Level 2", Application.loadedLevelName);

		Play("station", "tap RestartButton");
		Assert.Equal("Level 2", Application.loadedLevelName);
		Assert.Equal(0, General.levelstationscounter);

		Play("tap MainMenuButton");
		Assert.Equal(1, Application.loadedLevel);
		Play("wait 3.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void NextAfterLevel15GoesThroughTheLoadingSceneToTheMenu()
	{
		// Level 15 is scene 16, the last one added, so Next is expected to go through Loading back
		// to the menu.
		InLevel(15);
		Play("tap NextLevelButton");
		Assert.Equal(1, Application.loadedLevel);
		Play("wait 3.1");
		Assert.Equal(0, Application.loadedLevel);
	}
}
