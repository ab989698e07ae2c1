/*
 * Runs a two-phase boss. Phase one fires comet, homing and Jupiter projectiles on separate timers,
 * and phase two chases the player, fires homing volleys and uses slam and slash attacks.
 * BossHealth calls ChangePhase to start the transition, and ReactivateEye ends it and enables
 * movement. After a slam or slash, canMove stays false until SetMovable(true) is called, which
 * BossWeapon does in Smash and Slash.
 */
using UnityEngine;

public class BossAI : MonoBehaviour
{
    [Header("Phase One")]
    [SerializeField] private GameObject homingPrefab;
    [SerializeField] private Transform[] spawnPoints;
    [SerializeField] private float homingCooldown = 6f;

    [Space]
    [SerializeField] private GameObject cometPrefab;
    [SerializeField] private float cometCooldown = 3f;

    [Space]
    [SerializeField] private GameObject jupiterPrefab;
    [SerializeField] private float jupiterCooldown = 12f;

    [Header("Phase Two")]
    [SerializeField] private GameObject eyeball;
    [SerializeField] private Animator weaponAnimator;
    [SerializeField] private GameObject meleeSmashProjectilePrefab;
    [SerializeField] private float moveSpeed = 4f; // Speed of AI movement

    [Space]
    [SerializeField] private float attackRange = 6f; // Distance at which to attack the player
    [SerializeField] private float attackCooldown = 1f; // Time between attacks

    [Space]
    [SerializeField] private float meleeSmashDamage = 3f;
    [SerializeField] private float meleeSmashCooldown = 5f;

    [Header("Other")]
    [SerializeField] private Transform projectileSpawnPoint;
    [SerializeField] private GameObject spawnPointContainer;
    [SerializeField] private SpriteRenderer MoonRenderer;

    /// <summary>
    /// Each timer counts seconds upward, and its attack fires once the timer reaches that attack's
    /// cooldown and then resets it to zero.
    /// </summary>
    private float homingTimer;
    private float cometTimer;
    private float jupiterTimer;
    private float attackTimer;
    private float smashTimer;
    private int currentPhase;

    private Transform player;
    private Animator anim;
    private Rigidbody2D rb;
    private bool isTransitioning;
    private bool canMove;

    private void Awake()
    {
        // AudioManager.instance must already exist, since the music is swapped here.
        UpdateMusic();
        eyeball.SetActive(false);
        currentPhase = 1;
        InitializeTimers();
        player = GameObject.Find("Player").transform;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        isTransitioning = false;
        canMove = false;
        MoonRenderer.enabled = false;
    }

    private void InitializeTimers()
    {
        // These start values stagger the first attacks: with defaults the comet fires on the first
        // frame, the homing volley after 5 seconds (1 up to 6) and Jupiter after 4 seconds (8 up
        // to 12).
        cometTimer = cometCooldown;
        homingTimer = 1;
        jupiterTimer = 8f;
        attackTimer = attackCooldown;
        smashTimer = 0f;
    }

    private void Update()
    {
        // Moves spawnPointContainer onto the player each frame, so any spawn points placed under
        // it travel with the player.
        spawnPointContainer.transform.position = player.position;
        // Timers advance before the phase checks, so they keep counting during the transition and
        // while the boss is held still.
        UpdateTimers();
        if (currentPhase == 1)
        {
            UsePhaseOneAttacks();
        }
        if (currentPhase == 2)
        {
            if (isTransitioning)
                return;
            if (!canMove)
            {
                // Holds the boss in place while a slam or slash waits for SetMovable(true).
                rb.velocity = Vector2.zero;
                return;
            }
            if (homingTimer >= homingCooldown)
                UseHoming();
            TrySmash();
            // Velocity is recomputed each frame as the unit direction to the player times
            // moveSpeed.
            rb.velocity = new Vector2(player.position.x - transform.position.x, player.position.y - transform.position.y).normalized * moveSpeed;
            if (Vector2.Distance(new Vector2(player.position.x, player.position.y), new Vector2(transform.position.x, transform.position.y)) <= attackRange)
            {
                TryMelee();
            }
        }
    }

    private void TrySmash()
    {
        if (smashTimer >= meleeSmashCooldown)
        {
            canMove = false;
            SetMoonVisibility(true);
            Debug.Log("Smashing");
            weaponAnimator.SetTrigger("Slam");
            smashTimer = 0;
            // A negative attackTimer delays the next slash: with attackCooldown 1, it comes no
            // sooner than 3 seconds after a slam.
            attackTimer = -2;
        }
    }
    private void TryMelee()
    {
        if (attackTimer >= attackCooldown)
        {
            canMove = false;
            Debug.Log("Hitting");
            weaponAnimator.SetTrigger("Slash");
            attackTimer = 0;
        }
    }
    private void UsePhaseOneAttacks()
    {
        if (cometTimer >= cometCooldown)
            UseComet();
        if (homingTimer >= homingCooldown)
            UseHoming();
        if (jupiterTimer >= jupiterCooldown)
            UseJupiter();
    }

    private void UseComet()
    {
        Instantiate(cometPrefab, projectileSpawnPoint.position, Quaternion.identity);
        AudioManager.instance.Play("CometProjectile");
        cometTimer = 0;
    }

    private void UseHoming()
    {
        foreach (Transform point in spawnPoints)
        {
            Instantiate(homingPrefab, point.position, Quaternion.identity);
        }
        AudioManager.instance.Play("HomingProjectile");
        homingTimer = 0;
    }

    private void UseJupiter()
    {
        Instantiate(jupiterPrefab, transform.position, Quaternion.identity);
        AudioManager.instance.Play("Jupiter");
        jupiterTimer = 0;
    }

    private void UpdateTimers()
    {
        // Comet and Jupiter timers run only in phase one, and the attack and smash timers run only
        // in phase two; the homing timer runs in both.
        if (currentPhase == 1)
        {
            cometTimer += Time.deltaTime;
            homingTimer += Time.deltaTime;
            jupiterTimer += Time.deltaTime;
        }
        else
        {
            attackTimer += Time.deltaTime;
            smashTimer += Time.deltaTime;
            homingTimer += Time.deltaTime;
        }
    }

    public void SetMoonVisibility(bool value)
    {
        MoonRenderer.enabled = value;
    }

    public void SetMovable(bool value)
    {
        canMove = value;
    }

    public int GetCurrentPhase()
    {
        Debug.Log(currentPhase);
        return currentPhase;
    }

    public void ChangePhase()
    {
        // Phase two begins at once, but isTransitioning blocks movement and attacks until
        // ReactivateEye clears it.
        currentPhase = 2;
        anim.SetTrigger("Transition");
        isTransitioning = true;
    }

    public void ReactivateEye()
    {
        PhaseChangeMusic();
        eyeball.SetActive(true);
        isTransitioning = false;
        canMove = true;
        // The second assignment replaces the first, so only rotation stays frozen and the body can
        // move freely in phase two.
        rb.constraints = RigidbodyConstraints2D.None;
        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
    }

    private void UpdateMusic()
    {
        AudioManager.instance.StopAudio("GameMusic");
        AudioManager.instance.Play("BossMusic");
    }

    private void PhaseChangeMusic()
    {
        AudioManager.instance.StopAudio("BossMusic");
        AudioManager.instance.Play("BossMusic2");
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawWireSphere(transform.position, attackRange);
    }
}
