using UnityEngine;

public class EyeFollow : MonoBehaviour
{
    private Transform player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Needs an object named "Player" in the scene at Start, or Find returns null.
        var direction = player.position - transform.position;
        direction.Normalize();
        float rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        // Subtracting 90 makes the sprite's up axis face the player rather than its right axis.
        transform.rotation = Quaternion.Euler(0f, 0f, rotationZ - 90f);
    }
}
