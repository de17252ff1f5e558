/*
 * An archer enemy turns toward the player, keeps itself grounded and, on a random 1.3–2 s
 * cooldown, plays an attack and lobs a Bullet at the player. ShootAction sets isShoot before its
 * first yield, which pauses Update's countdown so no second volley starts. It fires 0.3 s in
 * through AttackPlayer and restarts the cooldown 0.5 s later, and AttackPlayer takes its velocity
 * from CalculateLaunchSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArcherEnemy : EnemyController
{
    public GameObject bulletObj;
    public Transform canonPos;
    public bool isLinear;

    Vector3 velocity = Vector3.zero;
    Vector3 vMove = Vector3.zero;
    float cdShoot = 1.5f;
    bool isShoot;

    public void OnEnable()
    {
        isDead = false;
        // Reset on each enable because Dead sets layer 0 and isDead, so a reused archer returns
        // hittable with full hp.
        gameObject.layer = 10;
        hp = 5;
        cdShoot = Random.Range(1.3f, 2f);
    }

    // Update is called once per frame
    public void Update()
    {
        if (isDead) return;

        LookAtPlayer();

        if (vMove == Vector3.zero && controller.enabled)
            controller.Move(new Vector3(0, gravity * Time.deltaTime, 0));

        if (!isShoot)
        {
            cdShoot -= Time.deltaTime;
            if (cdShoot <= 0)
                StartCoroutine(ShootAction());
        }
    }

    public void LookAtPlayer()
    {
        Vector3 toPlayer = (player.position - transform.position);
        toPlayer.y = 0;
        transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.LookRotation(toPlayer), Time.deltaTime * 20f);
    }

    public void AttackPlayer()
    {
        GameObject bullet = Instantiate(bulletObj, canonPos.position, Quaternion.identity, null);
        bullet.gameObject.SetActive(true);
        Vector3 dir = player.position - bullet.transform.position;
        // The apex sits 3 above the player but at least 0.5 above the cannon, so height never
        // falls below direction.y and the square root in CalculateLaunchSpeed stays real; a player
        // 3 below the cannon gives 0, which is clamped to 0.5.
        float h = player.position.y - bullet.transform.position.y + 3;
        if (h < 0.5f)
            h = 0.5f;
        velocity = CalculateLaunchSpeed(dir, h);
        // Distance divided by the velocity's component along dir, plus 0.1 s; with a gravity
        // magnitude of 10 and dir (8,0,0), h is 3, velocity is about (5.16,7.75,0) and time is
        // 8/5.16 + 0.1 ≈ 1.65 s.
        float time = dir.magnitude / (velocity.magnitude * Mathf.Cos(Vector3.Angle(dir, velocity) * Mathf.Deg2Rad)) + 0.1f;
        bullet.GetComponent<Bullet>().Shoot(velocity, time);
    }

    Vector3 CalculateLaunchSpeed(Vector3 direction, float height)
    {
        // The lob rises height above the start (vy = sqrt(2 g height)), then falls onto the target.
        float gforcey = Mathf.Abs(gravity);

        Vector3 dirxz = direction;
        dirxz.y = 0f;
        Vector3 dirz = Vector3.Normalize(dirxz);
        float vy = Mathf.Sqrt(2 * gforcey * height);
        // Flight time: up to the apex in vy / g, then down the height less direction.y; vz covers the ground in it.
        float time = vy / gforcey + Mathf.Sqrt(2 * (height - direction.y) / gforcey);
        float vz = dirxz.magnitude / time;

        Vector3 veloc = dirz * vz + Vector3.up * vy;

        return veloc;
    }

    public IEnumerator ShootAction()
    {
        isShoot = true;
        anim.SetTrigger("isAttack");

        yield return new WaitForSeconds(.3f);
        AttackPlayer();

        yield return new WaitForSeconds(.5f);
        cdShoot = Random.Range(1.3f, 2f);
        isShoot = false;
    }
}
