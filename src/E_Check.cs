/*
 * Stops the linked enemy as soon as an object tagged Player enters this trigger.
 */
using UnityEngine;

public class E_Check : MonoBehaviour
{
    [SerializeField] private Enemy enemy;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            enemy.State_End();
        }
    }
}
