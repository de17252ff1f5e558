/*
 * Wraps an InMobi client behind static members: a static readonly client typed by the common
 * interface, a private GetInMobiClient that produces one, and a public static UpdateGDPRConsent.
 * Callers therefore use the class without creating objects.
 */
namespace GoogleMobileAds.Api.Mediation.InMobi {
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000D3")]
	public class InMobi {
		/// <summary>
		/// Because it is static readonly, it can only be assigned in an initializer or the static
		/// constructor, and it stays fixed after that.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000576")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
		public static readonly GoogleMobileAds.Common.Mediation.InMobi.IInMobiClient client;

		[Il2CppDummyDll.TokenAttribute(Token = "0x600047E")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x334FC8", Offset = "0x334FC8", VA = "0x334FC8")]
		private static GoogleMobileAds.Common.Mediation.InMobi.IInMobiClient GetInMobiClient() { return default(GoogleMobileAds.Common.Mediation.InMobi.IInMobiClient); }

		[Il2CppDummyDll.TokenAttribute(Token = "0x600047F")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x3350BC", Offset = "0x3350BC", VA = "0x3350BC")]
		public static void UpdateGDPRConsent(System.Collections.Generic.Dictionary<string, string> consentObject) {}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000481")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x335204", Offset = "0x335204", VA = "0x335204")]
		static InMobi() {}
	}
}
