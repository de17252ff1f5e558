/*
 * A player projectile flies under its Rigidbody: Shoot sets velocity and facing, and Update bends
 * the nose toward gravity at up to 120° per second. Ie_Shoot waits time plus 0.681 s, hides the
 * trail, freezes the body and destroys it 1 s later. Hitting a Player- or Enemy-tagged collider
 * removes it and takes 1 hp through IHealth.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BulletPlayer : MonoBehaviour
{
    bool isMove;
    public Rigidbody rig;
    public Rigidbody rb => rig;
    public bool hit;

    Vector2 velocityArrow;
    public float angle;
    public TrailRenderer trail;

    // Update is called once per frame
    public void Update()
    {
        if (isMove)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(transform.forward + Physics.gravity * 0.707f * Time.deltaTime), 120f * Time.deltaTime);
        }
    }

    public void Shoot(Vector3 velocity, float time = 2f)
    {
        isMove = true;
        transform.forward = velocity;
        rig.velocity = velocity;

        StartCoroutine(Ie_Shoot(time));
    }

    /// <summary>
    /// Fires straight ahead along the bullet's own forward.
    /// </summary>
    public void Shoot()
    {
        // 20 units per second along forward, with the default 2 s before the trail is hidden.
        Shoot(transform.forward * 20f);
    }

    IEnumerator Ie_Shoot(float time)
    {
        yield return new WaitForSeconds(time);
        yield return new WaitForSeconds(0.681f);
        trail.enabled = false;
        rig.isKinematic = true;

        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag("Enemy"))
        {
            trail.enabled = false;
            Destroy(gameObject);
            var hpIns = other.GetComponent<IHealth>();
            if (hpIns != null)
            {
                hpIns.DegHp(1);
            }
        }


    }
}
