/*
 * Tracks an enemy's health, scaled by which of the two forms hits it, and destroys the enemy once
 * health reaches zero. Health starts full in Start, and projectiles and melee swings call
 * TakeDamage with the form they carry.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    [SerializeField]
    private float maxHealth;
    [SerializeField]
    private Forms weakness;
    [SerializeField]
    private Forms resistance;

    [SerializeField]
    private float weaknessMultiplier = 1f;
    [SerializeField]
    private float resistanceMultiplier = 1f;

    [SerializeField]
    private float currentHealth;
    // Start is called before the first frame update
    private void Start()
    {
        currentHealth = maxHealth;
    }

    // TakeDamage return a boolean so projectiles can collide with objects before destroying themselves
    public bool TakeDamage(float amount, Forms currentForm)
    {
        // A hit whose form matches neither configured form does no damage, and if both fields hold
        // the same form, resistanceMultiplier wins. Example: amount 1 with a multiplier of 0.5
        // removes 0.5 health.
        if (currentForm == resistance)
        {
            currentHealth = currentHealth - (amount * resistanceMultiplier);
        }
        else if (currentForm == weakness)
        {
            currentHealth = currentHealth - (amount * weaknessMultiplier);
        }

        if (currentHealth <= 0f)
        {
            Die();
            return true;
        }
        return false;
    }

    public void HealDamage(float amount)
    {
        currentHealth += amount;
        if (currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
    }

    private void Die()
    {
        Destroy(gameObject, 0.01f);
        AudioManager.instance.Play("EnemyDeath");
    }
}
