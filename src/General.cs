/*
 * Runs one driving level: Start resets the shared round state, activates the truck chosen in the
 * menu and sets how many stations the level needs, then Update checks that state every frame.
 * Other scripts raise levelstationscounter and lower tankerHealth, and Update turns these into a
 * level completion or a wreck and game over, each shown once gameoverTimer runs out. Pausing sets
 * Time.timeScale to 0, which Update also uses to hide the canvas and mute the main camera's
 * listener. Button handlers swap TweenAlpha panels, move the ad banner and load scenes, and
 * progress is saved as PlayerPrefs keys that MainMenu reads.
 */
using UnityEngine;

using admob;

public class General : MonoBehaviour {

	public GameObject adContainerPanels;

	public UIPanel controlsPanel;
	public UIPanel pausePanel;
	public UIPanel completedPanel;
	public UIPanel gameoverPanel;
	public UIPanel quitgamePanel;

	public UISprite gearLever;

	public int levelStations;
	/// <summary>
	/// Static so other scripts can raise it; the level is complete once it equals levelStations.
	/// </summary>
	public static int levelstationscounter;

	/// <summary>
	/// Set to 100 in Start; at 0 or below Update destroys the active truck.
	/// </summary>
	public static  int tankerHealth;

	/// <summary>
	/// These statics outlive scene loads, so Start has to clear them for every attempt, including
	/// restarts.
	/// </summary>
	public static bool  gameover;
	public static bool  levelcomplete;

	public GameObject canvasObject;

	public GameObject mainCamera;
	public GameObject cameraSecondaryTruck1;
	public GameObject cameraSecondaryTruck2;

	public GameObject destroyedTanker;
	public GameObject destroyedTanker2;
	public GameObject explosionSound;
	public GameObject truck1;
	public GameObject truck2;

	public GameObject gasPedal;
	public GameObject brakePedal;

	/// <summary>
	/// Flipped by ToggleGear; Update reads it to swap the pedal buttons and the gear lever sprite.
	/// </summary>
	private bool  reverse;
	/// <summary>
	/// Makes the ad step of game over or completion run once, although its branch runs on every
	/// later frame.
	/// </summary>
	private bool  once;
	/// <summary>
	/// Makes the wreck and explosion happen once, even while tankerHealth stays at or below 0.
	/// </summary>
	private bool  spawnonce;
	/// <summary>
	/// Set when a pause turned steering controls off, so Update can turn them back on after
	/// unpausing.
	/// </summary>
	private bool  check;

	/// <summary>
	/// Seconds of scaled time between the outcome and its panel. Game over and completion share
	/// this one timer.
	/// </summary>
	public float gameoverTimer=10.0f;

	void Start ()
	{
		// Pause, game over and completion leave timeScale at 0, and it is global, so a reload
		// through RestartButton would start frozen without this.
		Time.timeScale=1;
		
			
		// A missing key reads as 0, so ads are shown unless ADSUNLOCK was saved as 1.
		if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
		{
			
			
			
			// Drops any banner with this name, then shows one at the size and place wanted here.
			// The pause, game over and quit paths repeat this pair with a medium rectangle.
			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showBannerRelative (AdSize.Banner, AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
		
				
		

		adContainerPanels.SetActive(false);

		tankerHealth=100;
		gameover=false;
		levelcomplete=false;
		levelstationscounter=0;

		// Replaces whatever was assigned in the inspector with the object tagged Explosion.
		explosionSound=GameObject.FindGameObjectWithTag("Explosion");

		// Only Truck1 is tested, so truck2 is used whenever Truck1 is false.
		if(MainMenu.Truck1)
		{
			truck1.SetActive(true);
			truck2.SetActive(false);
		}
		else
		{
			truck1.SetActive(false);
			truck2.SetActive(true);
		}

		// Levels 1 to 9 need 2 stations, 10 to 12 need 4, 13 and 14 need 6 and Level 15 needs 8.
		// Any other scene name keeps the inspector value.
		if(Application.loadedLevelName=="Level 1")
		{
			levelStations=2;

		}

		if(Application.loadedLevelName=="Level 2")
		{
			levelStations=2;
		}

		if(Application.loadedLevelName=="Level 3")
		{
			levelStations=2;
		}
		
		if(Application.loadedLevelName=="Level 4")
		{
			levelStations=2;
		}
		
		if(Application.loadedLevelName=="Level 5")
		{
			levelStations=2;
		}
		
		if(Application.loadedLevelName=="Level 6")
		{
			levelStations=2;
		}
		
		if(Application.loadedLevelName=="Level 7")
		{
			levelStations=2;
		}
		
		if(Application.loadedLevelName=="Level 8")
		{
			levelStations=2;
		}
		
		if(Application.loadedLevelName=="Level 9")
		{
			levelStations=2;
		}

		if(Application.loadedLevelName=="Level 10")
		{
			levelStations=4;
		}

		if(Application.loadedLevelName=="Level 11")
		{
			levelStations=4;
		}

		if(Application.loadedLevelName=="Level 12")
		{
			levelStations=4;
		}

		if(Application.loadedLevelName=="Level 13")
		{
			levelStations=6;
		}

		if(Application.loadedLevelName=="Level 14")
		{
			levelStations=6;
		}

		if(Application.loadedLevelName=="Level 15")
		{
			levelStations=8;
		}

		if(Application.loadedLevelName=="Level 8")
		{
			levelStations=2;
		}
	}

	void Update ()
	{
		// Steering controls are switched off while paused and switched back on when time runs
		// again.
		if(Time.timeScale==0)
		{
			if(MainMenu.steeringControls)
			{
				check=true;
				MainMenu.steeringControls=false;
			}
		}
		else
		{
			// check is never cleared, so after the first pause steering controls are set to true
			// on every unpaused frame.
			if(check)
			{
				MainMenu.steeringControls=true;
			}
		}

		if(reverse)
		{
			gasPedal.SetActive(false);
			brakePedal.SetActive(true);

			gearLever.spriteName="Reverse";
		}
		else
		{
			gasPedal.SetActive(true);
			brakePedal.SetActive(false);

			gearLever.spriteName="Forward";
		}

		// GetKey is true on every frame the key is held, so this block runs again each frame until
		// release.
		if(Input.GetKey(KeyCode.Escape))
		{
			Time.timeScale=0;

			quitgamePanel.gameObject.GetComponent<TweenAlpha>().PlayForward();


			if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
			{
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0,"defaultBanner");
			}
			

			adContainerPanels.SetActive(true);



		}


		// This runs after the Escape block, so the canvas hides on the same frame the quit panel
		// opens.
		if(Time.timeScale==0)
		{
			canvasObject.SetActive(false);
			mainCamera.GetComponent<AudioListener>().enabled=false;
		}
		else
		{
			canvasObject.SetActive(true);
			mainCamera.GetComponent<AudioListener>().enabled=true;
		}


		// This is an exact match, and nothing here sets levelcomplete back to false.
		if(levelstationscounter==levelStations)
		{
			levelcomplete=true;
		}
		

		if(tankerHealth<=0 && !spawnonce)
		{


			// The truck1 wreck uses destroyedTanker2 and the truck2 wreck uses destroyedTanker,
			// placed at that truck's pose.
			if(truck1.activeInHierarchy)
			{
				truck1.SetActive(false);
				Instantiate(destroyedTanker2,truck1.transform.position,truck1.transform.rotation);
			}
			else
			{
				truck2.SetActive(false);
				Instantiate(destroyedTanker,truck2.transform.position,truck2.transform.rotation);
			}



			explosionSound.GetComponent<AudioSource>().Play();
			gameover=true;
			spawnonce=true;
		}
		
		if(gameover)
		{
			controlsPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
			// For example, with the default 10 and 60 frames a second, the panel appears after
			// about 600 frames. Once timeScale is 0, deltaTime is 0, so the timer stops below
			// zero.
			if(gameoverTimer>=0)
			{
				gameoverTimer-=Time.deltaTime;
			}
			
			if(gameoverTimer<=0)
			{
				gameoverPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();


				Time.timeScale=0;
			
				if(!once)
				{

					if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
					{
						Admob.Instance().removeBanner("defaultBanner");
						Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0,"defaultBanner");
					}
					LanteVexADS.LevelFailedAD();


					adContainerPanels.SetActive(true);
					once=true;
				}
			}
		}
		
		// If gameover and levelcomplete are both true, the shared timer drops twice each frame.
		if(levelcomplete)
		{
			if(gameoverTimer>=0)
			{
				gameoverTimer-=Time.deltaTime;
			}
			
			if(gameoverTimer<=0)
			{

				if(!once)
				{
					if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
					{
						Admob.Instance().removeBanner("defaultBanner");
						Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0,"defaultBanner");
					}
					LanteVexADS.LevelCompletedAD();
					adContainerPanels.SetActive(true);
					once=true;
				}
				
				
				// This and everything after it in the branch runs on every frame while the level
				// is complete, because Update keeps running at timeScale 0.
				Time.timeScale=0;

				completedPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();


				// Each level saves the key that unlocks the next one in MainMenu. Level 15 saves
				// nothing.
				if(Application.loadedLevelName=="Level 1")
				{
					PlayerPrefs.SetInt("Level2",1);
				}

				if(Application.loadedLevelName=="Level 2")
				{
					PlayerPrefs.SetInt("Level3",1);
				}

				if(Application.loadedLevelName=="Level 3")
				{
					PlayerPrefs.SetInt("Level4",1);
				}

				if(Application.loadedLevelName=="Level 4")
				{
					PlayerPrefs.SetInt("Level5",1);
				}
				
				if(Application.loadedLevelName=="Level 5")
				{
					PlayerPrefs.SetInt("Level6",1);
				}
				
				if(Application.loadedLevelName=="Level 6")
				{
					PlayerPrefs.SetInt("Level7",1);
					// Completing Level 6 also unlocks the second truck, which
					// MainMenu.SelectTruck2 checks.
					PlayerPrefs.SetInt("TRUCK2",1);
				}
				
				if(Application.loadedLevelName=="Level 7")
				{
					PlayerPrefs.SetInt("Level8",1);
				}
				
				if(Application.loadedLevelName=="Level 8")
				{
					PlayerPrefs.SetInt("Level9",1);
				}
				
				if(Application.loadedLevelName=="Level 9")
				{
					PlayerPrefs.SetInt("Level10",1);
				}
				
				if(Application.loadedLevelName=="Level 10")
				{
					PlayerPrefs.SetInt("Level11",1);
				}

				if(Application.loadedLevelName=="Level 11")
				{
					PlayerPrefs.SetInt("Level12",1);
				}

				if(Application.loadedLevelName=="Level 12")
				{
					PlayerPrefs.SetInt("Level13",1);
				}

				if(Application.loadedLevelName=="Level 13")
				{
					PlayerPrefs.SetInt("Level14",1);
				}

				if(Application.loadedLevelName=="Level 14")
				{
					PlayerPrefs.SetInt("Level15",1);
				}
				
			}
		}
	}

	/// <summary>
	/// Only flips the flag; the pedals and lever sprite change on the next Update.
	/// </summary>
	public void ToggleGear()
	{
		reverse=!reverse;

	}

	/// <summary>
	/// Setting timeScale to 0 makes Update hide the canvas and mute the listener.
	/// </summary>
	public void PauseGameButton()
	{
		Time.timeScale=0;
		
		if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
		{
			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0,"defaultBanner");
		}

		adContainerPanels.SetActive(true);
		
		LanteVexADS.PauseGameAD();
		
		controlsPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
		pausePanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}

	/// <summary>
	/// Undoes PauseGameButton: it restores time, hides the ad panels and puts the small banner back
	/// top-right.
	/// </summary>
	public void ResumeGameButton()
	{
		Time.timeScale=1;

		adContainerPanels.SetActive(false);

		if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
		{
			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showBannerRelative (AdSize.Banner, AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
		controlsPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		pausePanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void NextLevelButton()
	{
		// Level N is scene N+1, so after Level 15 this goes through the loading scene back to the
		// menu rather than to an index past the last level. Other levels load the next scene
		// directly, without the loading screen.
		if(Application.loadedLevelName=="Level 15")
		{
			LoadingScript.leveltoload=0;
			Application.LoadLevel(1);
		}
		else
		{
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}

	public void RestartButton()
	{
		// Loads the scene again directly, without the loading scene; Start then resets time and
		// the static state.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void MainMenuButton()
	{
		// Scene 1 is the loading scene, which then loads leveltoload, here the menu at index 0.
		LoadingScript.leveltoload=0;
		Application.LoadLevel(1);
	}
	public void QuitGameYesButton()
	{
		Application.Quit();
	}
	public void QuitGameNoButton()
	{
		// Closes the quit prompt opened by Escape and restores the banner and time it changed.
		if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
		{
			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showBannerRelative (AdSize.Banner, AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
		adContainerPanels.SetActive(false);

		quitgamePanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
		Time.timeScale=1;
	}

	public void ChangeCamera()
	{
		// Switches between the main camera and the two secondary cameras, which are always turned
		// on and off together.
		if(mainCamera.activeInHierarchy)
		{
			mainCamera.SetActive(false);
			cameraSecondaryTruck1.SetActive(true);
			cameraSecondaryTruck2.SetActive(true);
		}
		else
		{
			mainCamera.SetActive(true);
			cameraSecondaryTruck1.SetActive(false);
			cameraSecondaryTruck2.SetActive(false);
		}
	}



}
