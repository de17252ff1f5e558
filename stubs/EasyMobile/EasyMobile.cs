// Stand-in for the EasyMobile in-app purchase registry (EM_IAPConstants, EasyMobileSample): it answers unpaid - nothing is owned.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile
{
	public static class EM_IAPConstants
	{
		/// <summary>Test-only: ids a test marks as purchased. Cleared when the host resets.</summary>
		public static readonly HashSet<object> purchasedForTest = new HashSet<object>();

		static EM_IAPConstants() { EngineHost.OnReset += () => purchasedForTest.Clear(); }

		public static bool IsIAPProductPurchased(object id)
		{
			return purchasedForTest.Contains(id);
		}
	}

	public class EasyMobileSample
	{
		public static EasyMobileSample Instance { get; } = new EasyMobileSample();

		/// <summary>The products asked for, in order; nothing is granted.</summary>
		public readonly List<object> requested = new List<object>();

		private EasyMobileSample() { EngineHost.OnReset += () => requested.Clear(); }

		public void ExecuteNonConsumableProduct(object id)
		{
			requested.Add(id);
			Debug.Log("[EasyMobile] non-consumable product " + id + " not purchased (no billing)");
		}
	}
}
