/*
 * When an object tagged Player enters this trigger, sets that InputMove's isShoot flag to false.
 */
using UnityEngine;

public class Lego_Brick : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<InputMove>().isShoot = false;
        }
    }
}
