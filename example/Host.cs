// The start: it does Unity's part for the game's scripts and no more. It builds the scenes as
// they would hold the scripts, runs the frames, and reads typed commands, one a line, from
// standard input; `look` prints what the screen shows.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using admob;

public static class Host {

	public const float loadingTimer=2;

	static MonoBehaviour script;

	public static void Main()
	{
		Boot();
		string line;
		while(!Player.quit && (line=Console.ReadLine())!=null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// A fresh game with nothing unlocked and no ad shown, at the main menu.
	/// </summary>
	public static void Boot()
	{
		Player.Reset();
		Admob.Instance().banners.Clear();
		LanteVexADS.calls.Clear();

		Player.AddScene("Main Menu", BuildMenu);
		Player.AddScene("Loading", () => Build<LoadingScript>().loadingTimer=loadingTimer);
		for(int level=1; level<=15; level++)
		{
			Player.AddScene("Level "+level, BuildLevel);
		}

		Application.LoadLevel(0);
		Player.Frame();
	}

	static void BuildMenu()
	{
		MainMenu menu=Build<MainMenu>();
		menu.mainmenuPanel.alpha=1;
		menu.lockedLabel.text="Locked";
		menu.unlockdescLabel.text="Finish Level 6 to unlock";
	}

	static void BuildLevel()
	{
		General level=Build<General>();
		level.controlsPanel.alpha=1;
		level.mainCamera.AddComponent<AudioListener>();
		level.cameraSecondaryTruck1.SetActive(false);
		level.cameraSecondaryTruck2.SetActive(false);
		level.explosionSound.tag="Explosion";
		level.explosionSound.AddComponent<AudioSource>();

		// The wrecks are prefabs, not objects of the scene.
		Player.objects.Remove(level.destroyedTanker);
		Player.objects.Remove(level.destroyedTanker2);
	}

	/// <summary>
	/// The script on an object of its own, each of its public object fields wired to an object
	/// named after the field. Panels come with a TweenAlpha and start hidden.
	/// </summary>
	static T Build<T>() where T : MonoBehaviour
	{
		T built=new GameObject(typeof(T).Name).AddComponent<T>();
		foreach(FieldInfo field in typeof(T).GetFields(BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly))
		{
			if(field.FieldType==typeof(GameObject))
			{
				field.SetValue(built, new GameObject(field.Name));
			}
			else if(field.FieldType.IsSubclassOf(typeof(Component)))
			{
				GameObject gameObject=new GameObject(field.Name);
				field.SetValue(built, gameObject.AddComponent(field.FieldType));
				if(field.FieldType==typeof(UIPanel))
				{
					gameObject.GetComponent<UIPanel>().alpha=0;
					gameObject.AddComponent<TweenAlpha>();
				}
			}
		}
		script=built;
		return built;
	}

	public static void Run(string line)
	{
		string[] words=line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string command=words.Length>0 ? words[0] : "";
		string argument=words.Length==2 ? words[1] : null;
		float number;
		int damage;

		if(command=="tap" && argument!=null)
		{
			MethodInfo button=script.GetType().GetMethod(argument, BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if(button==null)
			{
				Console.WriteLine("No button "+argument+" in this scene.");
				return;
			}
			button.Invoke(script, null);
			Player.Frame();
		}
		else if(line.Trim()=="key escape")
		{
			Player.Press(KeyCode.Escape);
		}
		else if(command=="wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			for(int frame=(int)Math.Round(number/Player.frameTime); frame>0 && !Player.quit; frame--)
			{
				Player.Frame();
			}
		}
		else if(command=="station" && argument==null && script is General)
		{
			General.levelstationscounter++;
			Player.Frame();
		}
		else if(command=="hit" && script is General && int.TryParse(argument, out damage))
		{
			General.tankerHealth-=damage;
			Player.Frame();
		}
		else if(line.Trim()=="look")
		{
			Look();
		}
		else if(command!="")
		{
			Console.WriteLine("Unknown command in this scene: "+line.Trim());
		}
	}

	static void Look()
	{
		Console.WriteLine("Scene "+Application.loadedLevel+" \""+Application.loadedLevelName+"\", timeScale "+Time.timeScale);
		foreach(GameObject gameObject in Player.objects)
		{
			string text="  "+gameObject.name+": "+(gameObject.activeSelf ? "on" : "off");
			foreach(Component component in gameObject.components)
			{
				if(component is UIRect widget)
				{
					text+=", alpha "+widget.alpha;
				}
				if(component is UISprite sprite && sprite.spriteName!=null)
				{
					text+=", sprite "+sprite.spriteName;
				}
				if(component is UILabel label)
				{
					text+=", text \""+label.text+"\"";
				}
				if(component is AudioSource sound)
				{
					text+=", sound "+(sound.isPlaying ? "playing" : "silent");
				}
				if(component is AudioListener listener)
				{
					text+=", listener "+(listener.enabled ? "on" : "off");
				}
			}
			Console.WriteLine(text);
		}
		foreach(var banner in Admob.Instance().banners)
		{
			Console.WriteLine("Banner "+banner.Key+": "+banner.Value);
		}
		Console.WriteLine("Truck1 "+MainMenu.Truck1+", Truck2 "+MainMenu.Truck2+"; buttonControls "+MainMenu.buttonControls+", steeringControls "+MainMenu.steeringControls+", tiltControls "+MainMenu.tiltControls);
		if(script is General level)
		{
			Console.WriteLine("Health "+General.tankerHealth+", stations "+General.levelstationscounter+" of "+level.levelStations);
		}
	}
}
