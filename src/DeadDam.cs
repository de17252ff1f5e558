/*
 * Calls Character_Die on a Player-tagged object for every physics step it keeps touching this
 * collider.
 */
using UnityEngine;

public class DeadDam : MonoBehaviour
{
    private void OnCollisionStay(Collision other)
    {
        if (other.transform.CompareTag("Player"))
        {
            other.transform.GetComponent<InputMove>().Character_Die();
        }
    }
}
