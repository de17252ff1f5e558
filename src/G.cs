/*
 * Holds three reassignable static strings, each equal to its field name.
 */
using UnityEngine;

public static class G
{
    public static string SOUND = "SOUND";
    public static string VIBRATION = "VIBRATION";
    public static string NO_ADS = "NO_ADS";
}
