using System;
using UnityEngine;

/// <summary>
/// The start: does what the engine would — builds the start objects, runs some seconds of frames, sends pause,
/// resume and quit — and prints the log. The save lives in the data folder (first argument, default ./persistent),
/// so a second start loads what the first saved.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		EngineHost.Reset(args.Length > 0 ? args[0] : null);
		Console.WriteLine("data folder: " + Application.persistentDataPath);
		StartScene.Build();
		EngineHost.Run(3f);
		EngineHost.Pause(true);
		EngineHost.Pause(false);
		EngineHost.Run(1f);
		PlayerData player = DataManager.Instance.playerData;
		Console.WriteLine($"player: level {player.level + 1}, gold {player.gold}, skins {player.skins.Count}, weapons {player.weapons.Count}, dances {player.dances.Count}");
		EngineHost.Quit();
		int errors = EngineHost.Log.FindAll(line => line.StartsWith("Exception")).Count;
		Console.WriteLine(errors == 0 ? "quit: no exception" : "quit: " + errors + " exception(s) logged");
	}
}
