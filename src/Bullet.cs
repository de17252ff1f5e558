using UnityEngine;
using DG.Tweening;

public class Bullet : MonoBehaviour
{
    bool isMove;

    // Update is called once per frame
    public void Update()
    {
        // Tilts the nose toward the gravity-bent forward, at most 120 degrees per second.
        if (isMove) transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(transform.forward + Physics.gravity * 4 * Time.deltaTime), 120f * Time.deltaTime);
    }
}
