using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's own island: the falling stars shown while building, and the rockets it fires when
/// it attacks.
/// </summary>
public class MyIsland : MonoBehaviour
{
    public GameObject starFall;
    public List<BulletPlayer> rocketList = new List<BulletPlayer>();

    public void SetStarFall(bool _active)
    {
        starFall.SetActive(_active);
    }
}
