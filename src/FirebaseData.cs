/*
 * Serializable record of level progress, checkpoint, fail count and day counters, with the install
 * time and current time kept as strings.
 */
using UnityEngine;

[System.Serializable]
public class FirebaseData
{
    public int checkLevel;
    public int checkpoint;
    public int failCount;

    public int days_retent;
    public int days_played;
    public string timeInstall;
    public string timeCurrent;
}
