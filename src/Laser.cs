/*
 * Enemy shot that aims once at the object named "Player" when it spawns, then flies straight at
 * moveSpeed and hurts the player on contact.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
    [SerializeField]
    private float moveSpeed = 6f;
    [SerializeField]
    private float damageAmount = 1f;

    private Transform player;
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.Find("Player").transform;

        var direction = player.position - transform.position;
        direction.Normalize();
        float rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0f, 0f, rotationZ);

        // Velocity is set only here, so the laser keeps its spawn heading and does not home.
        rb.velocity = transform.right * moveSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            collision.GetComponent<PlayerHealth>().TakeDamage(damageAmount);
        }

        // Passes through enemies and PlayerAddtl objects; anything else destroys it, including the
        // player after taking damage.
        if (!collision.transform.CompareTag("Enemy") && !collision.transform.CompareTag("PlayerAddtl"))
        {
            Destroy(gameObject);
        }
    }
}
