// Stand-in for the EasyMobile in-app purchase registry (EM_IAPConstants, EasyMobileSample): it answers unpaid - nothing is owned.
using UnityEngine;

namespace EasyMobile
{
	public static class EM_IAPConstants
	{
		public static bool IsIAPProductPurchased(object id)
		{
			return false;
		}
	}

	public class EasyMobileSample
	{
		public static EasyMobileSample Instance { get; } = new EasyMobileSample();

		private EasyMobileSample() { }

		/// <summary>Nothing is granted.</summary>
		public void ExecuteNonConsumableProduct(object id)
		{
			Debug.Log("[EasyMobile] non-consumable product " + id + " not purchased (no billing)");
		}
	}
}
