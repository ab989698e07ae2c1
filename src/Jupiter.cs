/*
 * Sends a slow projectile toward where the player was when it spawned. After destroyTimer
 * real-time seconds it bursts into numProjectiles JupiterBit pieces spread evenly around a circle.
 */
using System.Collections;
using UnityEngine;

public class Jupiter : MonoBehaviour
{
    [SerializeField] private GameObject jupiterBitPrefab;
    [SerializeField] private float projectileSpeed = 2f;
    [SerializeField] private float damage = 5f;
    
    [Space]
    [SerializeField] private float destroyTimer = 3f;
    [SerializeField] private int numProjectiles = 8;
    
    private Transform player;
    private Rigidbody2D rb;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(player.position.x - transform.position.x, player.position.y - transform.position.y).normalized * projectileSpeed;
        StartCoroutine(Explode());
    }

    private IEnumerator Explode()
    {
        yield return new WaitForSecondsRealtime(destroyTimer);
        // Angles run from 360/n up to 360: with 8 pieces they are 45, 90 and so on up to 360
        // degrees.
        for (int i = 1; i < numProjectiles + 1; i++)
        {
            Instantiate(jupiterBitPrefab, transform.position, Quaternion.identity).GetComponent<JupiterBit>().SetDirection(360f / numProjectiles * i);
        }
        AudioManager.instance.Play("JupiterExplosion");
        Destroy(gameObject);
    }

    /// <summary>
    /// Destroying the object here also ends the Explode coroutine, so a projectile that hits
    /// something never releases its pieces.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            AudioManager.instance.Play("JupiterExplosion");
            collision.GetComponent<PlayerHealth>().TakeDamage(damage);
        }
        // A hit on the player also reaches this check, since Player is not an excluded tag.
        if (!collision.CompareTag("Boss") && !collision.CompareTag("BossProjectile") && !collision.CompareTag("PlayerAddtl"))
        {
            AudioManager.instance.Play("JupiterExplosion");
            Destroy(gameObject);
        }
    }
}
