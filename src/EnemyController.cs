using UnityEngine;

/// <summary>
/// Base for enemies; subclasses reset hp and isDead in OnEnable for pooling.
/// </summary>
public class EnemyController : MonoBehaviour, IHealth
{
    public CharacterController controller;
    public Animator anim;
    public float moveSpeed;
    public float attackSpeed;
    public float range;
    public int hp;
    public bool isDead;
    public bool isMove;
    public bool isBoss;

    public Transform player;
    public float gravity;

    private void Start()
    {
        isDead = false;
        // The subclasses set hp in OnEnable, which runs first; the player is the runner in the scene.
        player = InputMove.instance.transform;
    }

    /// <summary>
    /// Any hp at or below zero triggers Dead; repeated hits after that are ignored there.
    /// </summary>
    public void DegHp(int hp)
    {
        this.hp -= hp;

        if (this.hp <= 0)
        {
            Dead();
        }
    }

    public void Dead()
    {
        // Guards against returning the same object to the pool twice.
        if (isDead) return;
        isDead = true;
        anim.SetTrigger("isDead");

        // Layer 0 takes the corpse out of layer 10 for the one second before pooling.
        gameObject.layer = 0;
        PoolingSystem.instance.RemoveObject(gameObject, 1f);
    }
}
