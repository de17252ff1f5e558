/*
 * Asset storing a source GameObject together with local position, scale and rotation vectors.
 */
using UnityEngine;


[System.Serializable]
public class Element : ScriptableObject
{
    public GameObject originObj;

    public Vector3 localPosition;

    public Vector3 localScale;

    public Vector3 localRotation;
}
