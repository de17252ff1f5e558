/*
 * Offers one static factory method, InMobiInstance, which returns a client typed only as
 * IInMobiClient and so hides the concrete class.
 */
namespace GoogleMobileAds.Mediation {
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000CF")]
	public class InMobiClientFactory {
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000475")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x334FCC", Offset = "0x334FCC", VA = "0x334FCC")]
		public static GoogleMobileAds.Common.Mediation.InMobi.IInMobiClient InMobiInstance() { return default(GoogleMobileAds.Common.Mediation.InMobi.IInMobiClient); }
	}
}
