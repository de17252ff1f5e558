/*
 * Base for hazards: animator, a speed the subclasses use as their leftward velocity, and empty
 * state hooks they override.
 */
using DG.Tweening;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Animator anim;
    public float speed;

    public virtual void State_Attack()
    {
        
    }

    public virtual void State_Start()
    {
        
    }

    public virtual void State_End()
    {
        
    }
}
