using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's own island: the falling stars shown while building, the rockets it fires when it
/// attacks, and its build places, one IslandItem per entry of the island data.
/// </summary>
public class MyIsland : MonoBehaviour
{
    public GameObject starFall;
    public List<BulletPlayer> rocketList = new List<BulletPlayer>();
    public Chest chest;
    public List<IslandItem> items = new List<IslandItem>();
    readonly Dictionary<int, List<GameObject>> built = new Dictionary<int, List<GameObject>>();

    public void SetStarFall(bool _active)
    {
        starFall.SetActive(_active);
    }

    private void Start()
    {
        // What the save holds is built again, in the order it was built.
        List<IslandGroup> saved = DataManager.Instance.playerData.island;
        List<KeyValuePair<int, Island>> plan = Plan();
        for (int i = 0; i < saved.Count; i++)
        {
            Place(plan[i].Key, saved[i].group[0]);
        }
    }

    /// <summary>
    /// Every item the island data lists, in build order: its place (the IslandData's index) and the item.
    /// </summary>
    List<KeyValuePair<int, Island>> Plan()
    {
        var plan = new List<KeyValuePair<int, Island>>();
        foreach (IslandDataScriptable data in DataManager.Instance.island)
        {
            for (int k = 0; k < data.island.Count; k++)
            {
                foreach (ID id in data.island[k].id)
                {
                    plan.Add(new KeyValuePair<int, Island>(k, new Island { islandType = data.island[k].type, id = id }));
                }
            }
        }
        return plan;
    }

    public bool Has_Next()
    {
        return DataManager.Instance.playerData.island.Count < Plan().Count;
    }

    /// <summary>
    /// Saves the next item of the island data as built, with the share of the plan built (the win
    /// screen's progress, in percent), shows it in its place, then calls _done.
    /// </summary>
    public void Build_Next(Action _done)
    {
        var plan = Plan();
        var next = plan[DataManager.Instance.playerData.island.Count];
        DataManager.Instance.playerData.BuildComplete_Get().ratio = (DataManager.Instance.playerData.island.Count + 1) * 100 / plan.Count;
        DataManager.Instance.Game_Add_Island(next.Value, () =>
        {
            Place(next.Key, next.Value);
            _done?.Invoke();
        });
    }

    /// <summary>
    /// The item replaces what its place held before.
    /// </summary>
    void Place(int _place, Island _island)
    {
        if (!built.ContainsKey(_place))
        {
            built[_place] = new List<GameObject>();
        }
        items[_place].Island_Build(_island.islandType, DataManager.Instance.Get_Prefab_From_Island(_island.id), built[_place], true);
    }
}
