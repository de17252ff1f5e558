// Stand-in for Nice Vibrations' MMVibrationManager (MoreMountains.NiceVibrations): a device that remembers the haptics asked of it.
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
	public static class MMVibrationManager
	{
		/// <summary>The haptics played, in order. Cleared when the host resets.</summary>
		public static readonly List<HapticTypes> Haptics = new List<HapticTypes>();

		static bool active = true;

		static MMVibrationManager() { EngineHost.OnReset += () => { Haptics.Clear(); active = true; }; }

		/// <summary>Turns every haptic on or off.</summary>
		public static void SetHapticsActive(bool status) { active = status; }

		public static void Haptic(HapticTypes type, bool defaultToRegularVibrate = false, bool alsoRumble = false, MonoBehaviour coroutineSupport = null, int controllerID = -1)
		{
			if (active)
			{
				Haptics.Add(type);
			}
		}
	}
}
