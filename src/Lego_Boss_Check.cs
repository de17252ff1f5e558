/*
 * When an object tagged Bullet enters the trigger, turns off hitBox and tells the boss it died.
 */
using UnityEngine;

public class Lego_Boss_Check : MonoBehaviour
{
    public Lego_Boss boss;

    public Collider hitBox;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            hitBox.enabled = false;
            boss.Hit_Die();
        }
    }
}
