/*
 * Serializable pair linking a string id to a prefab GameObject.
 */
using UnityEngine;

[System.Serializable]
public class ElementInfo
{
    public string id;
    public GameObject prefab;
}
