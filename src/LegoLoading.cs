/*
 * A component whose Start and Update have empty bodies, so it does no work.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using PathCreation;
using UnityEngine;

public class LegoLoading : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
