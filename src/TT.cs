/// <summary>
/// Version tag that goes into the save key (KEY.GAME_DATA).
/// </summary>
public static class TT
{
    public const string CURRENT = "1";
}
