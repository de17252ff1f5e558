// Stand-in for the project's Play Games sign-in service (MIVONEXPlayServices): no sign-in, it records what was asked.
using System.Collections.Generic;
using UnityEngine;

public static class MIVONEXPlayServices
{
	/// <summary>The calls made, in order. Cleared when the host resets.</summary>
	public static readonly List<string> calls = new List<string>();

	static MIVONEXPlayServices() { EngineHost.OnReset += () => calls.Clear(); }

	public static void SetPlayerLevel() { calls.Add(nameof(SetPlayerLevel)); }

	public static void IncrementCommandCenterProgress() { calls.Add(nameof(IncrementCommandCenterProgress)); }
}
