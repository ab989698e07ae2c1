/*
 * Steers a projectile toward the player every frame while its speed keeps rising, and damages the
 * player on contact.
 */
using UnityEngine;

public class Homing : MonoBehaviour
{
    [SerializeField] private float projectileSpeed = 6f;
    [SerializeField] private float speedRampMultiplier = 1.05f;
    [SerializeField] private float damage = 1f;

    private Transform player;
    private Rigidbody2D rb;
    private bool destroy;
    private float currentSpeed;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        rb = GetComponent<Rigidbody2D>();
        destroy = false;
        currentSpeed = projectileSpeed;
    }

    private void Update()
    {
        Vector3 dirToPlayer = player.position - transform.position;
        dirToPlayer.Normalize();
        float rotateZ = Mathf.Atan2(dirToPlayer.y, dirToPlayer.x) * Mathf.Rad2Deg;
        // Subtracting 90 degrees points the local up axis at the player, and the velocity uses
        // that axis.
        transform.rotation = Quaternion.Euler(0f, 0f, rotateZ - 90);
        // Speed rises linearly by speedRampMultiplier each second: starting from 6 with defaults,
        // it reaches 8.1 after 2 seconds.
        projectileSpeed += speedRampMultiplier * Time.deltaTime;
        rb.velocity = transform.up * projectileSpeed;
    }

    private void LateUpdate()
    {
        if (destroy)
            Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<PlayerHealth>().TakeDamage(damage);
        }
        if (!collision.CompareTag("Boss") && !collision.CompareTag("BossProjectile") && !collision.CompareTag("PlayerAddtl") && !collision.CompareTag("Wall"))
        {
            // The flag defers destruction to LateUpdate. Walls are also excluded, so this
            // projectile passes through them.
            destroy = true;
        }
    }
}
