/*
 * Saves and restores a list of camera entries from the Inspector menu. SaveCam turns each entry's
 * first child into a hidden path point and snapshots the entries, and LoadCam rebuilds entries
 * from those points and the snapshot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BridgeMap : MonoBehaviour
{
    public List<CamData> cam;

    public List<Transform> path;

    public int camValue;

    [ContextMenu("Save")]
    public void SaveCam()
    {
        path.Clear();
        for (int i = 0; i < cam.Count; i++)
        {
            CamData camData = cam[i];
            // If an entry's cam has no children, GetChild throws, and the save stops partway with
            // path already cleared.
            path.Add(camData.cam.GetChild(0));
            path[path.Count - 1].localEulerAngles = Vector3.zero;
            path[path.Count - 1].localScale = Vector3.one;
            path[path.Count - 1].gameObject.SetActive(false);
        }
        camValue = path.Count;
        // The snapshot holds copies, not references, so later Inspector edits to cam leave the
        // saved values unchanged.
        camSaved = cam.ConvertAll(x => x.Copy());
    }

    [ContextMenu("Load")]
    public void LoadCam()
    {
        // Rebuilds cam entries from the path points' parents, with the rota, size, height and
        // distance SaveCam kept. path needs at least camValue entries.
        cam.Clear();
        for (int i = 0; i < camValue; i++)
        {
            CamData camData = camSaved[i].Copy();
            camData.cam = path[i].parent;
            cam.Add(camData);
        }
    }

    [SerializeField, HideInInspector]
    private List<CamData> camSaved;
}
[Serializable]
public class CamData
{
    public Transform cam;

    public Vector3 rota;

    public float size;

    public float height;

    public float distance;

    public CamData Copy()
    {
        return (CamData)MemberwiseClone();
    }
}
