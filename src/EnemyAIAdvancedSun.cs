/*
 * Turns its sprite toward the player and fires a bullet from the spawn point on the side it faces.
 * It fires only when all of these hold: the player is farther than safetyRadius from circleCenter,
 * FormManager reports them visible, it is not stunned, and attackCooldown has passed since the
 * last shot.
 */
using System.Collections;
using UnityEngine;

public class EnemyAIAdvancedSun : MonoBehaviour
{
    [SerializeField] private GameObject bulletPrefab;
    [SerializeField] private float damageAmount = 1f;
    [SerializeField] private float attackCooldown = 0.75f;
    [SerializeField] private float safetyRadius = 6f;

    [Header("Sprites and Transforms")]
    [SerializeField] private Sprite leftFacing;
    [SerializeField] private Sprite rightFacing;
    [SerializeField] private Transform leftSpawnPoint;
    [SerializeField] private Transform rightSpawnPoint;
    [SerializeField] private Transform circleCenter;

    private Transform player;
    private FormManager fm;
    private SpriteRenderer sr;
    private bool facingLeft;
    private bool isStunned;
    private float attackTimer;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        fm = player.GetComponent<FormManager>();
        sr = GetComponent<SpriteRenderer>();
        isStunned = false;
        // Starting at the cooldown allows a shot on the first frame that meets the other
        // conditions.
        attackTimer = attackCooldown;
    }

    private void Update()
    {
        attackTimer += Time.deltaTime;

        // A player directly above or below counts as being on the left.
        if (player.position.x - transform.position.x <= 0)
        {
            sr.sprite = leftFacing;
            facingLeft = true;
        }
        else
        {
            sr.sprite = rightFacing;
            facingLeft = false;
        }

        // A player inside the safety circle is never shot at. Facing still updates while stunned,
        // because stun only blocks firing.
        if (!isStunned && Vector2.Distance(player.position, circleCenter.position) > safetyRadius && attackTimer >= attackCooldown && fm.GetVisibility())
        {
            Instantiate(bulletPrefab, facingLeft? leftSpawnPoint.position : rightSpawnPoint.position, Quaternion.identity);
            AudioManager.instance.Play("SatelliteLaser");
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
        Debug.Log(isStunned);
        yield return new WaitForSecondsRealtime(duration);
        isStunned = false;
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawWireSphere(circleCenter.position, safetyRadius);
    }
}
