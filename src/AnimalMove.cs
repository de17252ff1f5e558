/*
 * Walks an object along a list of waypoints each physics step and, on reaching the last one, shows
 * a gold bubble and stops until Move starts the walk again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnimalMove : MonoBehaviour
{
    [SerializeField] Animation anim;
    [SerializeField] List<Transform> path;
    int posValue = 1;
    float distance = 1;
    [SerializeField] float speed = 10;
    [SerializeField] float distanceMove = 20;
    public bool isMove = false;
    float posY;
    [SerializeField] GameObject bubbleGold;

    void OnEnable()
    {
        posY = path[0].position.y;
        Move();
    }
    /// <summary>
    /// Each walk follows the path again from its start.
    /// </summary>
    public void Move()
    {
        isMove = false;
        // Index 1 is the first target, as the walk takes the object to stand at path[0].
        posValue = 1;
        if (path.Count <= 0)
        {
            return;
        }
        isMove = true;
    }
    void FixedUpdate()
    {
        if (!isMove)
        {
            return;
        }
        // Time.deltaTime inside FixedUpdate gives the fixed step, so with speed 10 and a 0.02 s
        // step the object moves 0.2 units per call.
        transform.position = Vector3.MoveTowards(transform.position, path[posValue].position, speed * Time.deltaTime);
        distance = Vector3.Distance(path[posValue].position, transform.position);

        // MoveTowards lands exactly on the target once the gap is within one step, so a distance
        // of zero marks arrival.
        if (distance <= 0)
        {
            posValue++;
            if (posValue >= path.Count)
            {
                // The walk halts here, and only a new Move call, such as a claimed gold bubble
                // makes, restarts it.
                bubbleGold.SetActive(true);
                isMove = false;
                return;
            }
            posY = path[posValue].position.y;
        }
    }
}
