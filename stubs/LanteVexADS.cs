// Stand-in for LanteVexADS, the game's ad placements, an ad service: it shows no ad. Each
// placement prints its name and is recorded in calls.
using System;
using System.Collections.Generic;

public static class LanteVexADS {

	public static readonly List<string> calls=new List<string>();

	static void Show(string placement)
	{
		Console.WriteLine("Ad placement "+placement);
		calls.Add(placement);
	}

	public static void LoadingScreenAD()
	{
		Show("LoadingScreenAD");
	}

	public static void PauseGameAD()
	{
		Show("PauseGameAD");
	}

	public static void LevelCompletedAD()
	{
		Show("LevelCompletedAD");
	}

	public static void LevelFailedAD()
	{
		Show("LevelFailedAD");
	}

	public static void ExitGameAD()
	{
		Show("ExitGameAD");
	}

	public static void BackButtonAD()
	{
		Show("BackButtonAD");
	}
}
