/*
 * Keeps this object at its parent's x and y each frame, with z pinned to the offset's z of 0.
 */
using UnityEngine;

public class HUDMove : MonoBehaviour
{
    Transform cam;

    Vector3 offset = new Vector3(0f, 0f, 0f);

    void Start()
    {
        cam = transform.parent;
    }

    void Update()
    {
        transform.position = new Vector3(cam.position.x + offset.x, cam.position.y + offset.y, offset.z);
    }
}
