/*
 * Declares DummyClient, an IInMobiClient whose UpdateGDPRConsent accepts the consent dictionary
 * and does nothing with it.
 */
namespace GoogleMobileAds.Common.Mediation.InMobi {
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000D1")]
	public class DummyClient : IInMobiClient {
		[Il2CppDummyDll.TokenAttribute(Token = "0x600047C")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x335368", Offset = "0x335368", VA = "0x335368", Slot = "4")]
		public void UpdateGDPRConsent(System.Collections.Generic.Dictionary<string, string> consentObject) {}
	}
}
