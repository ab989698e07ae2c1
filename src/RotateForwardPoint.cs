/*
 * Turns this object each frame so its local up axis points at the mouse; a mouse straight to the
 * right gives a Z rotation of -90.
 */
using UnityEngine;

public class RotateForwardPoint : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        var direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        direction.Normalize();
        float rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0f, 0f, rotationZ - 90f);
    }
}
