/// <summary>
/// The kind of carrot the character carries, read when the level is finished.
/// </summary>
public static class CarrotStatus
{
	public static CarrotType carrotType;
}
