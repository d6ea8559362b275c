using System;
using UnityEngine;

public class FireBulletScript : MonoBehaviour
{
    private Transform boss;

    private Transform firePoint;

    public Rigidbody2D rb;

    private readonly float speed = 10f;

    private readonly int damage = 20;

    private readonly float bulletLife = 2.5f;

    void Awake()
    {
        boss = GameObject.FindGameObjectWithTag("Boss").transform;

        firePoint = boss.Find("FirePoint");
    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        SetVelocity();

        Destroy(gameObject, bulletLife);
    }

    void SetVelocity()
    {
        Vector3 firePointEulerAngle = firePoint.eulerAngles;

        // If the boss is not facing its spawn direction, the flipper is -1 so the bullet
        // still goes the right way, because the firePoint takes the parent's rotation
        float bulletRotationFlipper = 1;

        if (boss.rotation.y.Equals(boss.GetComponent<BlobberssonScript>().spawnPoint.rotation.y))
        {
            // makes the bullet shoot the opposite direction
            firePointEulerAngle.z *= -1;
        }
        else
        {
            bulletRotationFlipper = -1;
        }

        // This will help our calculations along
        float xAxisValue = 1f;

        // Get the length of the x & y axis of the triangle (also known as the "legs" of the right triangle) from our angle and xAxisValue
        // To find the yAxisValue value, there's a trigonometric equation with Tangent, which is opposite (yAxisValue) / adjacent (xAxisValue)
        // Tangent = Opposite/Adjacent = yAxisValue/xAxisValue
        // tan(z) = yAxisValue/xAxisValue
        // xAxisValue * tan(z) = (xAxisValue * yAxisValue)/xAxisValue
        // xAxisValue * tan(z) = yAxisValue
        float yAxisValue = (float)Math.Tan(firePointEulerAngle.z * (Math.PI / 180)) * xAxisValue;

        // To calculate the length of the hypotenuse (the long line from one leg to the other), we'll use the Pythagorean Theorem
        // With the lengths of the other two legs and the Pythagorean Theorem, the length of the hypotenuse will be (if we square root our value at the end)...
        // Hypotenuse length² = (legA length)² + (legB length)²
        float hypotenuse = (float)Math.Sqrt(Math.Pow(xAxisValue, 2) + Math.Pow(yAxisValue, 2));

        // Dividing each leg by the hypotenuse gives the unit direction along the angle.
        // As well, we're inverting the speed so that it goes toward the player,
        // and we're also multiplying this by the bulletRotationFlipper, so it goes the correct direction
        float velocityX = (xAxisValue / hypotenuse) * -speed;

        // Same thing as velocityX, but with y-values
        float velocityY = (yAxisValue / hypotenuse) * -speed;

        // Apply velocity (force)
        rb.velocity = new Vector2(velocityX * bulletRotationFlipper, velocityY * bulletRotationFlipper);
    }

    void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (!hitInfo.isTrigger)
        {
            // if hit player
            if (hitInfo.name.Contains("Player"))
            {
                if (!hitInfo.GetComponent<Functions>().gameStatus.playerIsDead)
                {
                    hitInfo.GetComponent<Functions>().TakeHit(gameObject, damage);
                }
            }

            TriggerImpact();
        }
    }

    void TriggerImpact()
    {
        Destroy(gameObject);
    }
}
