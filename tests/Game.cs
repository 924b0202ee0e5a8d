// Plays the game as a player would, through the example's scenes and typed commands, and looks at
// what the screen shows. The engine's statics are shared, so the tests run one at a time, each
// from a fresh game.
using System.Collections.Generic;
using UnityEngine;
using admob;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public abstract class Game {

	protected Game()
	{
		Host.Boot();
	}

	protected static void Play(params string[] lines)
	{
		foreach(string line in lines)
		{
			Host.Run(line);
		}
	}

	/// <summary>
	/// Level N chosen from the level select (Level 1 without its flag), once the loading scene has passed.
	/// </summary>
	protected static void InLevel(int level)
	{
		if(level>1)
		{
			PlayerPrefs.SetInt("Level"+level, 1);
		}
		Play("tap SelectLevel"+level, "wait 3.1");
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name).activeSelf;
	}

	protected static float Alpha(string name)
	{
		return GameObject.Find(name).GetComponent<UIRect>().alpha;
	}

	protected static string Banner
	{
		get
		{
			string banner;
			return Admob.Instance().banners.TryGetValue("defaultBanner", out banner) ? banner : null;
		}
	}

	protected static List<string> Ads
	{
		get { return LanteVexADS.calls; }
	}
}
