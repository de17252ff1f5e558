// Stand-in for the AppsFlyer SDK: src only imports its namespace (AppsFlyerSDK), so it holds one empty type.
namespace AppsFlyerSDK
{
	public static class AppsFlyer
	{
	}
}
