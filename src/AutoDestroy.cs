/*
 * Destroys this GameObject a set number of seconds after each enable.
 */
using UnityEngine;
public class AutoDestroy : MonoBehaviour
{

    /// <summary>
    /// Delay in seconds passed to Destroy.
    /// </summary>
    public float time;

    private void OnEnable() { Destroy(gameObject, time); }
}
