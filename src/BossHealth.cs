/*
 * Tracks the boss's health across two phases and scales each hit by its form. When phase one
 * damage empties the bar, it calls BossAI.ChangePhase and refills health to phaseTwoMaxHealth.
 * When phase two damage empties it, the death sequence pauses the game, plays a sound and then
 * calls GameEndManager.instance.WinGame.
 */
using UnityEngine;
using System.Collections;

public class BossHealth : MonoBehaviour
{
    [Header("Weakness Resistance")]
    [SerializeField] private Forms phaseOneWeakness;
    [SerializeField] private Forms phaseTwoWeakness;

    [Space]
    [SerializeField] private float weaknessMultiplier = 1f;
    [SerializeField] private float resistanceMultiplier = 0.35f;

    [Space]
    [SerializeField] private Forms phaseOneResistance;
    [SerializeField] private Forms phaseTwoResistance;

    [SerializeField] private float phaseOneMaxHealth = 25f;
    [SerializeField] private float phaseTwoMaxHealth = 25f;
    private float currentHealth;
    private BossAI bossAI;

    private void Awake()
    {
        currentHealth = phaseOneMaxHealth;
        bossAI = GetComponent<BossAI>();
    }
    public void TakeDamage(float amount, Forms damageType)
    {
        // The currentHealth > 0 check ignores hits once death has begun, so Death starts only
        // once.
        if (bossAI.GetCurrentPhase() == 2 && currentHealth > 0f)
        {
            // Hits of phaseTwoResistance's form are scaled by resistanceMultiplier, others by
            // weaknessMultiplier. With defaults, 2 damage of that form removes 0.7 and any other
            // form removes 2.
            currentHealth -= damageType == phaseTwoResistance ? amount * resistanceMultiplier : amount * weaknessMultiplier;
            if (currentHealth <= 0f)
                StartCoroutine(Death());
        }
        else if (bossAI.GetCurrentPhase() == 1)
        {
            // Same scaling with phaseOneResistance.
            currentHealth -= damageType == phaseOneResistance ? amount * resistanceMultiplier : amount * weaknessMultiplier;
            if (currentHealth <= 0f)
            {
                bossAI.ChangePhase();
                // Damage past zero is dropped: a 30-point hit on 25 health still starts phase two
                // with the full 25.
                currentHealth = phaseTwoMaxHealth;
            }
        }
    }

    private IEnumerator Death()
    {
        // With timeScale at 0, scaled gameplay freezes, so the wait uses real time, and the scale
        // is restored before the win is reported.
        Time.timeScale = 0f;
        AudioManager.instance.Play("BossDeath");
        yield return new WaitForSecondsRealtime(AudioManager.instance.sounds[28].clip.length);
        Time.timeScale = 1f;
        GameEndManager.instance.WinGame();
    }
}
