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

    /// <summary>
    /// Launches the bullet with this velocity; it is removed after time seconds.
    /// </summary>
    public void Shoot(Vector3 velocity, float time)
    {
        isMove = true;
        transform.forward = velocity;
        GetComponent<Rigidbody>().velocity = velocity;
        Destroy(gameObject, time);
    }
}
