// The start: plays the first level through the game's own scripts on the engine stand-in.
// Each argument is one second of play: the keys held, joined by +, or - for none, e.g.
//   dotnet run --project example -- - - - RightArrow RightArrow+UpArrow RightArrow
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	// one physics step a frame, at the game's fixed step of 0.02 s
	const int framesPerSecond = 50;
	static readonly string[] defaultRun = { "-", "-", "-", "RightArrow", "RightArrow", "RightArrow", "RightArrow", "RightArrow" };

	public static void Main(string[] args)
	{
		string[] seconds = args.Length > 0 ? args : defaultRun;
		Host.sceneLoader = LevelScene.Build;
		Host.LoadLevel("ch01.lv01");

		List<KeyCode> held = new List<KeyCode>();
		for (int second = 0; second < seconds.Length + 6 && !Host.quitRequested; second++)
		{
			foreach (KeyCode key in held) Input.SetKey(key, false);
			held = second < seconds.Length && seconds[second] != "-"
				? seconds[second].Split('+').Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)).ToList() : new List<KeyCode>();
			foreach (KeyCode key in held) Input.SetKey(key, true);
			for (int frame = 0; frame < framesPerSecond; frame++) Host.Step(1f / framesPerSecond);
			Console.WriteLine(string.Format("{0,2}s [{1}] time {2} position {3} lives {4} orbs {5}", second + 1, string.Join("+", held),
				GameObject.Find("Timer").GetComponent<UILabel>().text, Player3D.instance.transform.position, Player3D.lives, Player3D.orbsPickedup));
			if (Level.isComplete && Common.isPaused) break;
		}
		ShowResults();
	}

	/// <summary>Sends the results screen's clip events, as its animation would, and prints what is saved.</summary>
	static void ShowResults()
	{
		string level = Level.currentLevel;
		bool complete = Level.isComplete && Common.isPaused;
		Console.WriteLine("Level " + level + (complete ? " complete" : " not complete"));
		if (complete)
		{
			GameObject results = GameObject.Find("Results");
			foreach (string clipEvent in LevelScene.resultsClipEvents)
				results.SendMessage(clipEvent);
			Console.WriteLine("Results: time " + GameObject.Find("LabelObtainedTime").GetComponent<UILabel>().text
				+ ", orbs " + GameObject.Find("GatheringLabel").GetComponent<UILabel>().text + "/" + Level.levelOrbs
				+ ", lit: " + string.Join(" ", new[] { "InnerCircleTime", "InnerCircleOrbs", "InnerCircleLife", "PerfectTrophy" }
					.Where(n => GameObject.Find(n).GetComponent<UISprite>().enabled)));
		}
		float best = GamingNetworkHandler.getLevelTime("LevelTime_" + level);
		Console.WriteLine("Saved best time: " + (best > 0 && best < float.MaxValue ? best.ToString("00.00") : "none")
			+ ", completed: " + Level.checkLevelCompleted(level));
		Console.WriteLine("Trophies: " + string.Join(", ", new[] { TrophyType.TIME, TrophyType.GATHERING, TrophyType.UNHARM, TrophyType.PERFECT }
			.Select(t => t.TrimEnd('_') + " " + (GamingNetworkHandler.getTrophy(t, level) ? "yes" : "no"))));
	}
}
