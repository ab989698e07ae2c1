/*
 * Tracks whether an object named Player is inside this trigger, and BossWeapon.Smash reads
 * playerInRange to decide whether the slam hits.
 */
using UnityEngine;

public class BossMoonHelper : MonoBehaviour
{
    public bool playerInRange;
    private void Awake()
    {
        playerInRange = false;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Matches the object's name, not its tag.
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
