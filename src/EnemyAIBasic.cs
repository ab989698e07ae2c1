/*
 * Moves a NavMesh enemy to the player while FormManager reports them visible, and swings when it
 * is within stopping distance. A swing stops the agent for one real second and then restarts the
 * cooldown. While the player is hidden or the enemy is stunned, it stops at its own position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class EnemyAIBasic : MonoBehaviour
{
    [SerializeField] private Animator anim;
    [SerializeField] private float attackCooldown = 1f;

    private NavMeshAgent nma;
    private Transform player;
    private FormManager fm;
    private float attackTimer;
    private bool isStunned;

    private void Awake()
    {
        nma = GetComponent<NavMeshAgent>();
        // Turning these off keeps the agent from rotating the transform or aligning it to the
        // mesh's up axis, which a 2D sprite needs.
        nma.updateRotation = false;
        nma.updateUpAxis = false;
        player = GameObject.Find("Player").transform;
        fm = player.GetComponent<FormManager>();
        attackTimer = attackCooldown;
        isStunned = false;
    }

    private void Update()
    {
        attackTimer += Time.deltaTime;

        if (fm.GetVisibility() && !isStunned)
        {
            nma.SetDestination(player.position);

            // A swing may start up to 0.02 beyond stoppingDistance, and the isStopped check blocks
            // a second swing while one is running.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(player.position.x, player.position.y)) <= nma.stoppingDistance + 0.02f && attackTimer >= attackCooldown && !nma.isStopped)
            {
                StartCoroutine(Swing());
            }
        }
        else
        {
            nma.SetDestination(transform.position);
            // Because the timer resets here, the full cooldown must pass after the player
            // reappears or the stun ends.
            attackTimer = 0;
        }
    }

    public void Stun(float duration)
    {
        StartCoroutine(StartStun(duration));
    }

    private IEnumerator StartStun(float duration)
    {
        isStunned = true;
        yield return new WaitForSecondsRealtime(duration);
        isStunned = false;
    }

    private IEnumerator Swing()
    {
        Debug.Log("Swinging");
        nma.isStopped = true;
        anim.SetTrigger("Swing");
        AudioManager.instance.Play("EnemyBasicSwing");
        yield return new WaitForSecondsRealtime(1f);
        nma.isStopped = false;
        attackTimer = 0;
    }
}
