/*
 * Implements the shared IInMobiClient interface with a class that keeps one static instance field,
 * exposed through the read-only Instance property. Callers reach UpdateGDPRConsent either through
 * that shared object or through the interface, which passes consent as a dictionary of string keys
 * to string values.
 */
namespace GoogleMobileAds.Android.Mediation.InMobi {
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000D0")]
	public class InMobiClient : GoogleMobileAds.Common.Mediation.InMobi.IInMobiClient {
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000575")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
		private static InMobiClient instance;

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000012")]
		public static InMobiClient Instance { [Il2CppDummyDll.TokenAttribute(Token = "0x6000478")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x334A94", Offset = "0x334A94", VA = "0x334A94")] get { return default(InMobiClient); } }

		/// <summary>
		/// Satisfies the IInMobiClient contract, so this object can be passed wherever the
		/// interface is expected.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000479")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x334B20", Offset = "0x334B20", VA = "0x334B20", Slot = "4")]
		public void UpdateGDPRConsent(System.Collections.Generic.Dictionary<string, string> consentObject) {}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600047A")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x334F54", Offset = "0x334F54", VA = "0x334F54")]
		static InMobiClient() {}
	}
}
