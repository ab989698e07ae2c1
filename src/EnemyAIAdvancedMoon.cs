/*
 * Drives a physics-based chaser that speeds up toward the player while FormManager reports them
 * visible, and hurts them on contact. Each damaging hit knocks this enemy back with an impulse. A
 * cooldown timer limits contact damage to once per damageCooldown, even while the two stay
 * touching. Stun halts the enemy and pauses the chase for a real-time duration.
 */
using System.Collections;
using UnityEngine;

public class EnemyAIAdvancedMoon : MonoBehaviour
{
    [SerializeField] private float accelerationValue = 1f;
    [SerializeField] private float damageAmount = 1f;
    [SerializeField] private float pinballForce = 10f;
    [SerializeField] private float damageCooldown = 1f;

    private float damageTimer;
    private Transform player;
    private FormManager fm;
    private Rigidbody2D rb;
    private bool isStunned;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        fm = player.GetComponent<FormManager>();
        rb = GetComponent<Rigidbody2D>();
        isStunned = false;
        // Starting at the cooldown lets the first contact deal damage at once.
        damageTimer = damageCooldown;
    }
    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer still counts
        // seconds.
        damageTimer += Time.deltaTime;

        if (fm.GetVisibility() && !isStunned)
        {
            Vector2 dirToPlayer = new Vector2(player.position.x - transform.position.x, player.position.y - transform.position.y).normalized;
            rb.AddForce(dirToPlayer * accelerationValue, ForceMode2D.Force);
        }
    }
    public void Stun(float duration)
    {
        StartCoroutine(StartStun(duration));
    }

    private IEnumerator StartStun(float duration)
    {
        isStunned = true;
        // Zeroing velocity stops any drift, and because no force is added while stunned, the enemy
        // stays put unless something pushes it.
        rb.velocity = Vector2.zero;
        yield return new WaitForSecondsRealtime(duration);
        isStunned = false;
    }

    private void DamagePlayer(PlayerHealth ph)
    {
        ph.TakeDamage(damageAmount);
        AudioManager.instance.Play("MetalBonk");
        Vector2 dirToPlayer = new Vector2(player.position.x - transform.position.x, player.position.y - transform.position.y).normalized;
        // The impulse pushes this enemy away from the player, separating them before the next
        // contact.
        rb.AddForce(-dirToPlayer * pinballForce, ForceMode2D.Impulse);
        damageTimer = 0f;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player") && damageTimer >= damageCooldown)
        {
            DamagePlayer(collision.transform.GetComponent<PlayerHealth>());
        }
        if (collision.transform.CompareTag("Enemy"))
        {
            Vector2 dirToCollision = new Vector2(collision.transform.position.x - transform.position.x, collision.transform.position.y - transform.position.y).normalized;
            // Bounces away from the other enemy's centre at half the force used after hitting the
            // player.
            rb.AddForce(-dirToCollision * pinballForce / 2f, ForceMode2D.Impulse);
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        // Repeats the damage every cooldown while contact lasts.
        if (collision.transform.CompareTag("Player") && damageTimer >= damageCooldown)
        {
            DamagePlayer(collision.transform.GetComponent<PlayerHealth>());
        }
    }
}
