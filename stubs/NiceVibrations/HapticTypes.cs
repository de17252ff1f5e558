// Stand-in for Nice Vibrations (MoreMountains.NiceVibrations): its HapticTypes enum, as the project's copy declared it.
namespace MoreMountains.NiceVibrations
{
    /// <summary>
    /// Types of haptics
    /// </summary>
    public enum HapticTypes
    {
        /// <summary>
        /// Values are explicit so their numbers stay fixed if entries are reordered.
        /// </summary>
        Selection = 0,
        Success = 1,
        Warning = 2,
        Failure = 3,
        LightImpact = 4,
        MediumImpact = 5,
        HeavyImpact = 6
    }
}
