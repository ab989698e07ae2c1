/*
 * Each frame, moves the pupil from the eyeball's centre toward the player, keeping it within
 * eyeRadius.
 */
using UnityEngine;

public class BossEyeFollow : MonoBehaviour
{
    [SerializeField] private Transform pupil;
    [SerializeField] private Transform eyeball;
    [SerializeField] private float eyeRadius = 1f;

    private Transform player;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
    }
    private void Update()
    {
        Vector3 directionToPlayer = player.position - eyeball.position;

        // Offsets longer than eyeRadius are clamped to it: with radius 1 and the player 4 units to
        // the right, the offset becomes (1, 0), then (0.5, 0) after the squash.
        if (directionToPlayer.magnitude > eyeRadius)
        {
            directionToPlayer = directionToPlayer.normalized * eyeRadius;
        }

        // Squash the horizontal offset to fit the pupil sprite
        directionToPlayer.Scale(new Vector3(0.5f, 1f));
        pupil.position = eyeball.position + directionToPlayer;
    }
}
