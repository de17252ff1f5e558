/*
 * Drives a rolling stone hazard. Start runs the state chosen in the inspector. An attack puts the
 * stone at x = 8, switches its face and sends it left at speed. Update ends the attack once it has
 * gone 100 units, and State_End frees the body before putting it to sleep. Touching the player
 * kills the character.
 */
using UnityEngine;
using Random = System.Random;

public class E_Stone : Enemy
{
    //---------------------------
    public EnemyState state;
    //---------------------------
    Vector3 posStart;
    /// <summary>
    /// Always 100, the distance from posStart to a point 100 units to its left; the stone ends its
    /// attack at x = -92.
    /// </summary>
    float maxDistance;
    [SerializeField] GameObject faceOn, faceOff;
    float time;
    //---------------------------
    // Start is called before the first frame update
    void Start()
    {
        // An inspector state of End does nothing here.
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
            // Setting End first means this check fires only once.
            Event_Up();
            State_End();
        }
    }

    public override void State_Attack()
    {
        base.State_Attack();
        
        faceOn.SetActive(true);
        faceOff.SetActive(false);

        posStart = new Vector3(8, transform.position.y, transform.position.z);
        transform.position = posStart;
        
        maxDistance = Vector3.Distance(posStart, posStart + Vector3.left * 100);
        // It moves left at speed until State_End stops the body.
        GetComponent<Rigidbody>().velocity = Vector3.left * speed;
    }

    public override void State_End()
    {
        Rigidbody rigid = GetComponent<Rigidbody>();
        
        rigid.velocity = Vector3.zero;
        // Removes every rotation and position lock, so the stone tumbles freely once a collision
        // or force wakes it from Sleep.
        rigid.freezeRotation = false;
        rigid.constraints = RigidbodyConstraints.None;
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
