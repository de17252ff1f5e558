using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh install: an empty data folder of its own and an empty scene. Start builds the start
/// objects as the example does; Restart quits and starts again on the same data folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		EngineHost.Reset(dataPath);
	}

	protected void Start(float seconds = 0.5f)
	{
		StartScene.Build();
		EngineHost.Run(seconds);
	}

	protected void Restart(float seconds = 0.5f)
	{
		EngineHost.Quit();
		EngineHost.Reset(dataPath);
		Start(seconds);
	}

	/// <summary>The player's saved data.</summary>
	protected static PlayerData Data => DataManager.Instance.playerData;

	/// <summary>A field as the inspector shows it, private or public.</summary>
	protected static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);

	/// <summary>The runner runs into the level's finish line.</summary>
	protected static void RunIntoTheFinishLine() => EngineHost.Trigger(InputMove.instance.gameObject, new GameObject("Finish") { tag = Tag.Puzzle_Complete }.AddComponent<BoxCollider>());

	/// <summary>Exceptions the engine caught in lifecycle methods, coroutines and messages.</summary>
	protected void NoException()
	{
		Assert.Empty(EngineHost.Log.FindAll(line => line.StartsWith("Exception")));
	}

	public void Dispose()
	{
		EngineHost.Reset(dataPath);
		Directory.Delete(dataPath, true);
	}
}
