/*
 * Holds the player's health and mirrors it on a slider, ending the game through GameEndManager
 * when health drops to the slider's minimum.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField]
    private Slider healthBar;
    [SerializeField]
    private float maxHealth;
    private float currentHealth;

    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        healthBar.maxValue = maxHealth;
        UpdateHealthBar();
    }

    void UpdateHealthBar()
    {
        // Death is checked before clamping, so overkill still triggers it. Example: 1 health
        // taking 3 damage falls to -2, ends the game, then shows the minimum.
        if (currentHealth <= healthBar.minValue)
        {
            AudioManager.instance.Play("PlayerDeath");
            GameEndManager.instance.LoseGame();
        }
        currentHealth = Mathf.Clamp(currentHealth, healthBar.minValue, healthBar.maxValue);
        healthBar.value = currentHealth;
    }

    public void TakeDamage(float amount)
    {
        currentHealth -= amount;
        UpdateHealthBar();
    }
    public void HealDamage(float amount)
    {
        currentHealth += amount;
        UpdateHealthBar();
    }
}
