/// <summary>
/// Reward kinds, used as the type of each chest reward entry.
/// </summary>
[System.Serializable]
public enum LuckyReward
{
    None,
    Gold,
    LUCKY
    
}
