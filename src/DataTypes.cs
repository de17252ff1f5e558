/*
 * Serializable plain data holders: a sound clip with a volume, and year, month and day fields.
 */
using System;


[Serializable]
public class SoundInfor
{
    public UnityEngine.AudioClip Clip;

    [UnityEngine.Range(0,1)]
    public float Volume;
}

public class TimeConvert
    {
        public int Year;
        public int Month;
        public int Day;
    }
