/// <summary>
/// Enum of four play modes; the first, Normal, has value 0.
/// </summary>
public enum PlayMode
{
    Normal,
    Swimning,
    Run_Hit,
    Fly
}
