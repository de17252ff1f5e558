// Stand-in for the project's Play Games sign-in service (MIVONEXPlayServices): no sign-in, so the calls do nothing.
public static class MIVONEXPlayServices
{
	public static void SetPlayerLevel() { }

	public static void IncrementCommandCenterProgress() { }
}
