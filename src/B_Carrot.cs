/*
 * Drops an object while spinning it about its own x axis each physics step. It is removed once it
 * falls below y = -10, or when it touches the player.
 */
using UnityEngine;

public class B_Carrot : MonoBehaviour
{
    public float speedRota;
    public float speedMove;

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        var t = this.transform;
        t.Rotate(Vector3.right, speedRota * Time.deltaTime);
        t.position += Vector3.down * speedMove * Time.deltaTime;
        if (base.transform.position.y < -10f)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Counts one hit before the object is removed.
            GameManager.Instance.nCarrotHit += 1;
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
