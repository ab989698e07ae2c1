/*
 * Melee attack that keeps a list of non-player colliders inside its trigger and damages them when
 * Swing is called. Trigger enter and exit events keep the list current, and ClearList rebuilds it
 * from a circle overlap. Swing deals Moon damage to enemies and bosses and destroys homing
 * projectiles.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerSwing : MonoBehaviour
{
    [SerializeField]
    private Transform circlePoint;
    [SerializeField]
    private float circleRadius;

    /// <summary>
    /// Filled by the trigger callbacks and by ClearList; both lists are created in Start.
    /// </summary>
    private List<Collider2D> ThingsInMeleeRange;
    private List<Collider2D> ThingsToRemoveFromList;
    // Start is called before the first frame update
    void Start()
    {
        ThingsInMeleeRange = new List<Collider2D>();
        ThingsToRemoveFromList = new List<Collider2D>();
    }

    public void Swing()
    {
        foreach (Collider2D thing in ThingsInMeleeRange)
        {
            Debug.Log(thing.name);
            if (thing.CompareTag("Enemy"))
            {
                if (thing.GetComponent<EnemyHealth>().TakeDamage(1f, Forms.Moon))
                {
                    // Killed enemies are queued here rather than removed at once, because changing
                    // a List during foreach throws.
                    ThingsToRemoveFromList.Add(thing);
                }
                AudioManager.instance.Play("MoonConnectMetallic");
            }

            if (thing.CompareTag("Boss"))
            {
                thing.GetComponent<BossHealth>().TakeDamage(1f, Forms.Moon);
            }
            if (thing.transform.name.Equals("HomingProjectile(Clone)"))
            {
                Debug.Log("Projectile hit");
                ThingsToRemoveFromList.Add(thing);
                // Destroyed after a short delay; its entry is dropped below so later swings skip
                // it.
                Destroy(thing.gameObject, 0.025f);
            }
        }

        foreach(Collider2D thing in ThingsToRemoveFromList)
        {
            ThingsInMeleeRange.Remove(thing);
        }
        ThingsToRemoveFromList.Clear();
    }

    public void ClearList()
    {
        ThingsInMeleeRange.Clear();
        // Unlike the trigger callbacks, this overlap does not skip Player-tagged colliders.
        Collider2D[] thingsInRangeCheck = Physics2D.OverlapCircleAll(circlePoint.position, circleRadius);
        foreach (Collider2D thing in thingsInRangeCheck)
        {
            ThingsInMeleeRange.Add(thing);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player"))
        {
            ThingsInMeleeRange.Add(collision);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player"))
        {
            ThingsInMeleeRange.Remove(collision);
        }
    }

    // https://forum.unity.com/threads/drawing-a-circle-using-gizmos.64241/
    private void OnDrawGizmosSelected()
    {
        // Draws the area that ClearList checks, in the editor, while this object is selected.
        Gizmos.DrawWireSphere(circlePoint.position, circleRadius);
    }
}
