/*
 * Fires a straight shot at the player's position when it spawns, damaging the player on contact.
 */
using UnityEngine;

public class Comet : MonoBehaviour
{
    [SerializeField] private float projectileSpeed = 6f;
    [SerializeField] private float damage = 1f;

    private Transform player;
    private Rigidbody2D rb;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        rb = GetComponent<Rigidbody2D>();
        Vector3 dirToPlayer = player.position - transform.position;
        dirToPlayer.Normalize();
        // Turns so the local right axis points at the player and launches along it; the course
        // never changes afterward.
        float rotateZ = Mathf.Atan2(dirToPlayer.y, dirToPlayer.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotateZ);
        rb.velocity = transform.right * projectileSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
            collision.GetComponent<PlayerHealth>().TakeDamage(damage);
        // Hitting the player damages it and then destroys it, since Player is not an excluded tag.
        // It passes through the boss, other boss projectiles and PlayerAddtl objects.
        if (!collision.CompareTag("Boss") && !collision.CompareTag("BossProjectile") && !collision.CompareTag("PlayerAddtl"))
            Destroy(gameObject);
    }
}
