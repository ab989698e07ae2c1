/*
 * Keeps a room's listed enemies inactive until the player first enters the room's trigger, then
 * activates them all.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    [SerializeField]
    private GameObject[] enemiesInRoom;
    // Start is called before the first frame update
    void Start()
    {
        DisableRoom();
    }

    private void DisableRoom()
    {
        foreach (GameObject enemy in enemiesInRoom)
        {
            enemy.SetActive(false);
        }
    }

    private void EnableRoom()
    {
        foreach(GameObject enemy in enemiesInRoom)
        {
            enemy.SetActive(true);
        }
        // Disabling this collider stops further trigger events, so the enemies are activated only
        // on the first entry.
        GetComponent<Collider2D>().enabled = false;

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            EnableRoom();
        }
    }
}
