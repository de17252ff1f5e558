/*
 * A walking enemy chases the player each frame while alive and isMove is set; enabling resets hp
 * to 2 and sets its speed factor to moveSpeed 0.2 s later.
 */
using DG.Tweening;
using PathCreation;
using UnityEngine;

public class WalkingEnemy : EnemyController
{
    public bool isLinear;

    Vector3 velocity = Vector3.zero;
    Vector3 vMove = Vector3.zero;
    float _curSpeed = 1;

    public void OnEnable()
    {
        DOVirtual.DelayedCall(0.2f, () =>
        {
            _curSpeed = moveSpeed;
        });
        hp = 2;
        isDead = false;
    }

    // Update is called once per frame
    public void Update()
    {
        if (isDead) return;

        if (isMove)
        {
            MoveToPlayer();
        }
    }

    public void MoveToPlayer()
    {
        Vector3 vMove = player.position - transform.position;
        // Each step is a share of the remaining gap, so it slows on approach: a factor of 1 at 60
        // fps covers about a sixth of the gap per frame.
        transform.position += vMove * 10f * Time.deltaTime * _curSpeed;
    }
}
