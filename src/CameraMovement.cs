/*
 * Follows the player horizontally at a fixed offset and vertically at a damped ratio, with a floor
 * on the camera's height.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    Transform player;

    private Vector3 offset;

    private readonly float yPosDenominator = 1.2f;

    private readonly float minPlayerYPos = -10f;

    private float minYPos;

    void Start()
    {
        player = GameObject.Find("Player").transform;

        offset = new Vector3(2f, 1.5f, -10f);
    }

    void Update()
    {
        minYPos = (minPlayerYPos / yPosDenominator) + offset.y;

        if (player.position.y > minPlayerYPos)
        {
            // e.g. player y 6 gives 6 / 1.2 + 1.5 = 6.5; below y -10 the camera stays at -10 / 1.2
            // + 1.5 ≈ -6.83.
            transform.position = new Vector3(player.position.x + offset.x, (player.position.y / yPosDenominator) + offset.y, offset.z);
        }
        else
        {
            transform.position = new Vector3(player.position.x + offset.x, minYPos, offset.z);
        }
    }
}
