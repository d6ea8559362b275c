/*
 * Movement helpers for the Blobbersson boss: turning it around and walking it sideways toward a
 * target.
 */
using System;
using UnityEngine;

public class BlobberssonScript : BossScript
{
    private readonly float speed = 5f;

    public void Flip()
    {
        // rotates 180 degrees around y axis
        transform.Rotate(0f, 180f, 0f);

        // Rotating a child another 180° after its parent leaves the child's world facing
        // unchanged.
        transform.Find("FirePoint").Rotate(0f, 180f, 0f);

        transform.Find("Canvas").Rotate(0f, 180f, 0f);
    }

    public void WalkTowardPoint(Transform targetPoint)
    {
        if (isGrounded)
        {
            rb.gravityScale = groundedGravityScale;
        }
        else if (gravityScaleChangeDelayTimer.Equals(0) && !isGrounded)
        {
            rb.gravityScale = nonGroundedGravityScale;
        }

        float difference = (targetPoint.position - transform.position).x;
        // This is the sign of the x gap, e.g. target at 3 and boss at 7 gives -4 / 4 = -1 and a
        // velocity of -5.
        int direction = (int)(difference / Math.Abs(difference));

        rb.velocity = new Vector2(direction * speed, 0f);
    }
}
