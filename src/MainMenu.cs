/*
 * Drives the menu scene, which moves through main menu, truck selection, control settings and
 * level selection by swapping TweenAlpha panels. The chosen truck and control scheme go into
 * static flags that General reads in the level scene. A level is started by putting its scene
 * index in LoadingScript.leveltoload and loading the loading scene at index 1. Update reads the
 * PlayerPrefs keys saved by General on every frame and hides the lock sprite of each unlocked
 * level and the second truck's locked labels.
 */
using UnityEngine;
using System.Collections;
using admob;

public class MainMenu : MonoBehaviour {

	public UIPanel mainmenuPanel;
	public UIPanel selectlevelPanel;
	public UIPanel settingsPanel;
	public UIPanel quitgamePanel;
	public UIPanel truckSelectionPanel;

	public UISprite lock2;
	public UISprite lock3;
	public UISprite lock4;
	public UISprite lock5;
	public UISprite lock6;
	public UISprite lock7;
	public UISprite lock8;
	public UISprite lock9;
	public UISprite lock10;
	public UISprite lock11;
	public UISprite lock12;
	public UISprite lock13;
	public UISprite lock14;
	public UISprite lock15;


	/// <summary>
	/// Static so the level scene can read them; each control button sets exactly one of the three
	/// to true.
	/// </summary>
	public static bool  buttonControls;
	public static bool  tiltControls;
	public static bool  steeringControls;

	/// <summary>
	/// Set by the truck buttons; General only tests Truck1 and uses the second truck otherwise.
	/// </summary>
	public static bool  Truck1;
	public static bool  Truck2;


	public UILabel lockedLabel;
	public UILabel unlockdescLabel;

	
	IEnumerator Start () {
		// WaitForSeconds below uses scaled time, so it would never finish if the game had been
		// left paused at timeScale 0.
		Time.timeScale=1f;

		Admob.Instance().removeBanner("defaultBanner");

		// Cleared on each visit so a truck must be picked again before a level starts.
		Truck1=false;
		Truck2=false;



		buttonControls=true;
		steeringControls=false;
		tiltControls=false;

		// The banner is removed at once and shown again as a medium rectangle only after this two
		// second wait.
		yield return new WaitForSeconds(2);

		Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0,"defaultBanner");
	}

	void Update ()
	{
		// GetKeyDown fires once per press, unlike the held check in General.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quitgamePanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		}
		
		
		// The TRUCK2 key is saved when Level 6 is completed.
		if(PlayerPrefs.GetInt("TRUCK2")==1)
		{
			unlockdescLabel.text=string.Empty;
			lockedLabel.text=string.Empty;
		}

		// A lock sprite is hidden by setting its alpha to 0. Nothing here shows a lock again if
		// its key is later cleared.
		if(PlayerPrefs.GetInt("Level2")==1)
		{
			lock2.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level3")==1)
		{
			lock3.alpha=0;
		}
		
		if(PlayerPrefs.GetInt("Level4")==1)
		{
			lock4.alpha=0;
		}
		
		if(PlayerPrefs.GetInt("Level5")==1)
		{
			lock5.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level6")==1)
		{
			lock6.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level7")==1)
		{
			lock7.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level8")==1)
		{
			lock8.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level9")==1)
		{
			lock9.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level10")==1)
		{
			lock10.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level11")==1)
		{
			lock11.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level12")==1)
		{
			lock12.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level13")==1)
		{
			lock13.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level14")==1)
		{
			lock14.alpha=0;
		}

		if(PlayerPrefs.GetInt("Level15")==1)
		{
			lock15.alpha=0;
		}
	}

	//Main Menu Buttons
	public void QuitGameButton()
	{
		quitgamePanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		LanteVexADS.ExitGameAD();
	}
	public void PlayGameButton()
	{
		mainmenuPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
		truckSelectionPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}

	/// <summary>
	/// Truck 1 needs no unlock and always moves on to the settings panel.
	/// </summary>
	public void SekectTruck1()
	{
		Truck1=true;
		Truck2=false;

		truckSelectionPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
		settingsPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}

	public void SelectTruck2()
	{
		// Without the TRUCK2 key the button does nothing and the truck panel stays open.
		if(PlayerPrefs.GetInt("TRUCK2")==1)
		{
			Truck1=false;
			Truck2=true;


			truckSelectionPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
			settingsPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		}
	}


	public void MoreGamesButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	public void RateUSButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
	}


	public void PrivacyPolicyButton()
	{
		Application.OpenURL("https://studio.example/privacy-policy/");
	}

	public void QuitGameYesButton()
	{
		Application.Quit();
	}
	public void QuitGameNoButton()
	{
		quitgamePanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}

	//SettingsPanel
	public void SettingsButton()
	{
		mainmenuPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();

		settingsPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}
	/// <summary>
	/// Shows the main menu and hides only the level select panel.
	/// </summary>
	public void BacktoMainButtton()
	{
		
		LanteVexADS.BackButtonAD();
			
		
		mainmenuPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		selectlevelPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}

	/// <summary>
	/// All three control buttons lead from the settings panel to level selection.
	/// </summary>
	public void SelectButtonControls()
	{
		buttonControls=true;
		steeringControls=false;
		tiltControls=false;

		selectlevelPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		settingsPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void SelectSteeringControls()
	{
		buttonControls=false;
		steeringControls=true;
		tiltControls=false;

		selectlevelPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		settingsPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void SelectTiltControls()
	{
		buttonControls=false;
		steeringControls=false;
		tiltControls=true;

		
		selectlevelPanel.gameObject.GetComponent<TweenAlpha>().PlayForward();
		settingsPanel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}

	//Select Level Panel
	public void SelectLevel1()
	{
		// Level N is scene N+1, and scene 1 is the loading scene. For example, Level 1 stores 2
		// here and loads scene 1, which then loads scene 2. Level 1 has no unlock check.
		LoadingScript.leveltoload=2;
		Application.LoadLevel(1);
	}

	public void SelectLevel2()
	{
		// Level N can only be started after General has saved its LevelN key on completing level
		// N-1.
		if(PlayerPrefs.GetInt("Level2")==1)
		{
			LoadingScript.leveltoload=3;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel3()
	{
		if(PlayerPrefs.GetInt("Level3")==1)
		{
			LoadingScript.leveltoload=4;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel4()
	{
		if(PlayerPrefs.GetInt("Level4")==1)
		{
			LoadingScript.leveltoload=5;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel5()
	{
		if(PlayerPrefs.GetInt("Level5")==1)
		{
			LoadingScript.leveltoload=6;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel6()
	{
		if(PlayerPrefs.GetInt("Level6")==1)
		{
			LoadingScript.leveltoload=7;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel7()
	{
		if(PlayerPrefs.GetInt("Level7")==1)
		{
			LoadingScript.leveltoload=8;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel8()
	{
		if(PlayerPrefs.GetInt("Level8")==1)
		{
			LoadingScript.leveltoload=9;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel9()
	{
		if(PlayerPrefs.GetInt("Level9")==1)
		{
			LoadingScript.leveltoload=10;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel10()
	{
		if(PlayerPrefs.GetInt("Level10")==1)
		{
			LoadingScript.leveltoload=11;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel11()
	{
		if(PlayerPrefs.GetInt("Level11")==1)
		{
			LoadingScript.leveltoload=12;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel12()
	{
		if(PlayerPrefs.GetInt("Level12")==1)
		{
			LoadingScript.leveltoload=13;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel13()
	{
		if(PlayerPrefs.GetInt("Level13")==1)
		{
			LoadingScript.leveltoload=14;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel14()
	{
		if(PlayerPrefs.GetInt("Level14")==1)
		{
			LoadingScript.leveltoload=15;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel15()
	{
		if(PlayerPrefs.GetInt("Level15")==1)
		{
			// Level 15 loads scene 16, the highest index these buttons use.
			LoadingScript.leveltoload=16;
			Application.LoadLevel(1);
		}
	}
}
