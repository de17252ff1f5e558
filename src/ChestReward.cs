using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reward pool asset, created from the Game/ChestReward menu.
/// </summary>
[Serializable]
[CreateAssetMenu(menuName = "Game/ChestReward")]
public class S_ChestReward : ScriptableObject
{
    public List<S_ChestRewardInfo> lstRewardDefine;
}

/// <summary>
/// Amount range for one reward type; valueMin should stay no greater than valueMax.
/// </summary>
[Serializable]
public class S_ChestRewardInfo
{
    public LuckyReward type;
    public Sprite icon;
    public int valueMin;
    public int valueMax;

    /// <summary>
    /// An amount drawn from the range, both ends included.
    /// </summary>
    public int value => UnityEngine.Random.Range(valueMin, valueMax + 1);
}
