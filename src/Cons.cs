/// <summary>
/// Shop constants.
/// </summary>
public static class Cons
{
    /// <summary>
    /// Lowest price the shops draw for an item (they draw from here to 3250).
    /// </summary>
    public const int Price_IAPTimesUse = 500;
}
