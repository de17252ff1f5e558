using System;
using UnityEngine;
using Random = System.Random;

/// <summary>
/// Flying enemy that kills the player on contact.
/// </summary>
public class E_Bird : Enemy
{
    //---------------------------
    public EnemyState state;
    //---------------------------
    Vector3 posStart;
    float maxDistance;
    //---------------------------
    
    // Start is called before the first frame update
    void Start()
    {
        // The state set in the Inspector picks the starting behaviour; End does nothing here.
        switch (state)
        {
            case EnemyState.Start:
                State_Start();
                break;
            
            case EnemyState.Attack:
                State_Attack();
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Once it has gone maxDistance from where the attack began, the attack is over.
        if (state == EnemyState.Attack && Vector3.Distance(posStart, transform.position) >= maxDistance)
        {
            Event_Up();
            State_End();
        }
    }

    public override void State_Attack()
    {
        base.State_Attack();

        // Moves the bird to x = 8, keeping its height and depth.
        posStart = new Vector3(8, transform.position.y, transform.position.z);
        transform.position = posStart;
        
        // Always 100, the length of a 100-unit step to the left.
        maxDistance = Vector3.Distance(posStart, posStart + Vector3.left * 100);
        // It moves left at speed until State_End stops the body.
        GetComponent<Rigidbody>().velocity = Vector3.left * speed;

        anim.Play("Bird_Idle");
    }

    /// <summary>
    /// Stops the body at once and puts it to sleep so it no longer drifts.
    /// </summary>
    public override void State_End()
    {
        Rigidbody rigid = GetComponent<Rigidbody>();
        
        rigid.velocity = Vector3.zero;
        rigid.Sleep();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            collision.transform.GetComponent<InputMove>().Character_Die();
        }
    }
    
    public void Event_Attack()
    {
        state = EnemyState.Attack;
    }

    public void Event_Up()
    {
        state = EnemyState.End;
    }
}
