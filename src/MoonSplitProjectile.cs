/*
 * Flies straight along its local up axis, damages the player on contact, and is destroyed by
 * anything except the boss, boss projectiles or PlayerAddtl objects.
 */
using UnityEngine;

public class MoonSplitProjectile : MonoBehaviour
{
    [SerializeField] private float speed = 8f;
    [SerializeField] private float damageAmount = 1f;
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        // Velocity is set only once, so the rotation it spawns with decides its direction.
        rb.velocity = transform.up * speed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<PlayerHealth>().TakeDamage(damageAmount);
        }
        if (!collision.CompareTag("Boss") && !collision.CompareTag("BossProjectile") && !collision.CompareTag("PlayerAddtl"))
        {
            Destroy(gameObject);
        }
    }
}
