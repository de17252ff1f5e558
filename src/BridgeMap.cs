using System;
using System.Collections.Generic;
using UnityEngine;

public class BridgeMap : MonoBehaviour
{
    public List<CamData> cam;

    public List<Transform> path;

    public int camValue;

    /// <summary>
    /// Editor helper. It makes each cam's first child a path point, resets that point's local
    /// rotation and scale, and hides it. Every cam needs at least one child.
    /// </summary>
    [ContextMenu("Save")]
    public void SaveCam()
    {
        path.Clear();
        for (int i = 0; i < cam.Count; i++)
        {
            CamData camData = cam[i];
            path.Add(camData.cam.GetChild(0));
            path[path.Count - 1].localEulerAngles = Vector3.zero;
            path[path.Count - 1].localScale = Vector3.one;
            path[path.Count - 1].gameObject.SetActive(false);
        }
        // camValue records how many path points LoadCam should rebuild.
        camValue = path.Count;
    }

    [ContextMenu("Load")]
    public void LoadCam()
    {
        // Rebuilds cam entries from the path points' parents. Only the transform comes back; rota,
        // size, height and distance are left at their defaults. path needs at least camValue
        // entries.
        cam.Clear();
        for (int i = 0; i < camValue; i++)
        {
            CamData camData = new CamData();
            camData.cam = path[i].parent;
            cam.Add(camData);
        }
    }
}
[Serializable]
public class CamData
{
    public Transform cam;

    public Vector3 rota;

    public float size;

    public float height;

    public float distance;
}
