/*
 * Player projectile that flies along its right axis, lasts at most two seconds, and deals Sun
 * damage to the enemies and bosses it touches.
 */
using UnityEngine;

public class SunRay : MonoBehaviour
{
    [SerializeField]
    private float projectileSpeed = 6f;
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        Destroy(gameObject, 2);
    }

    void Update()
    {
        // Reapplied every frame so the speed stays constant whatever else changes the body's
        // velocity.
        rb.velocity = transform.right * projectileSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("Enemy"))
        {
            collision.transform.GetComponent<EnemyHealth>().TakeDamage(1f, Forms.Sun);
            AudioManager.instance.Play("SunConnect");
        }

        if (collision.CompareTag("Boss"))
        {
            collision.GetComponent<BossHealth>().TakeDamage(1f, Forms.Sun);
        }

        if (collision.transform.name.Equals("HomingProjectile(Clone)"))
        {
            Destroy(collision.gameObject);
        }

        // Only objects other than the player and PlayerAddtl stop it, so player objects never
        // destroy it.
        if (!collision.transform.CompareTag("Player") && !collision.transform.CompareTag("PlayerAddtl"))
        {
            Destroy(gameObject);
        }
    }
}
