/*
 * A component whose Start and Update are empty, so it does no work.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
