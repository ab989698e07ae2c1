/*
 * Deals melee damage when Swing is called, but only if a Player-tagged collider is inside this
 * trigger, which enter and exit events track.
 */
using UnityEngine;

public class EnemyBasicSwing : MonoBehaviour
{
    [SerializeField] private float damageAmount = 1f;
    private bool playerInRange;
    private PlayerHealth ph;

    private void Awake()
    {
        playerInRange = false;
        ph = GameObject.Find("Player").GetComponent<PlayerHealth>();
    }

    public void Swing()
    {
        if (playerInRange)
        {
            ph.TakeDamage(damageAmount);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
            playerInRange = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
            playerInRange = false;
    }
}
