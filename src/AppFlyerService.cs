/*
 * Component with an empty Start, so it adds no behaviour.
 */
using UnityEngine;

public class AppFlyerService : MonoBehaviour
{
    private void Start()
    {

    }
}
