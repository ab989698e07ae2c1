/*
 * Carries out the boss's phase-two melee attacks. Smash damages the player if they are inside the
 * helper's trigger, spawns three projectiles and plays a sound, and Slash damages them if they are
 * inside this object's own trigger. Both return movement to BossAI through SetMovable(true), which
 * ends the hold set by TrySmash and TryMelee.
 */
using UnityEngine;

public class BossWeapon : MonoBehaviour
{
    [SerializeField] private BossMoonHelper helper;
    [SerializeField] private BossAI bossAI;
    [SerializeField] private Transform spawnPointOne;
    [SerializeField] private Transform spawnPointTwo;
    [SerializeField] private Transform spawnPointThree;
    [SerializeField] private GameObject prefabOne;
    [SerializeField] private GameObject prefabTwo;
    [SerializeField] private GameObject prefabThree;
    [SerializeField] private Transform rotationPoint;

    [SerializeField] private float smashDamage = 3f;
    [SerializeField] private float slashDamage = 1f;

    private bool playerInRange;
    private PlayerHealth ph;

    private void Awake()
    {
        playerInRange = false;
        ph = GameObject.Find("Player").GetComponent<PlayerHealth>();
    }
    public void Smash()
    {
        if (helper.playerInRange)
            ph.TakeDamage(smashDamage);
        bossAI.SetMovable(true);
        // Hides the moon sprite that BossAI.TrySmash showed when the slam began.
        bossAI.SetMoonVisibility(false);
        // All three spawn with rotationPoint's rotation, so that transform sets the way they face.
        Instantiate(prefabOne, spawnPointOne.position, rotationPoint.rotation);
        Instantiate(prefabTwo, spawnPointTwo.position, rotationPoint.rotation);
        Instantiate(prefabThree, spawnPointThree.position, rotationPoint.rotation);
        AudioManager.instance.Play("BossSmash");
    }
    public void Slash()
    {
        if (playerInRange)
            ph.TakeDamage(slashDamage);
        bossAI.SetMovable(true);
        AudioManager.instance.Play("BossSlash");
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.name.Equals("Player"))
        {
            playerInRange = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name.Equals("Player"))
        {
            playerInRange = false;
        }
    }
}
