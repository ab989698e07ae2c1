using UnityEngine;

/// <summary>
/// One fragment of Jupiter's burst. SetDirection turns it to an angle about z and sends it along its
/// right at constant speed.
/// </summary>
public class JupiterBit : MonoBehaviour
{
    [SerializeField] private float speed = 4f;
    [SerializeField] private float damageAmount = 1f;
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    public void SetDirection(float angle)
    {
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        rb.velocity = transform.right * speed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<PlayerHealth>().TakeDamage(damageAmount);
        }
        // Same pass-through tags as MoonSplitProjectile.
        if (!collision.CompareTag("Boss") && !collision.CompareTag("BossProjectile") && !collision.CompareTag("PlayerAddtl"))
        {
            Destroy(gameObject);
        }
    }
}
