/*
 * Spawns bulletPrefab at a child named FirePoint when Fire1 is pressed while the game is unpaused
 * and Functions reports the player neither crippled nor dead. Shoot sets a cooldown that
 * FixedUpdate counts down; firing waits until it reaches zero.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    private readonly float firingIntervalInSeconds = 0.2f;

    private Transform firePoint;
    public GameObject bulletPrefab;
    
    private int weaponTimer;

    private void Start()
    {
        firePoint = gameObject.transform.Find("FirePoint");
    }

    private void FixedUpdate()
    {
        if (!Time.timeScale.Equals(0f))
            if (weaponTimer > 0)
                weaponTimer--;
    }

    private void Update()
    {
        if (Time.timeScale.Equals(0f))
            return;

        if (Input.GetButtonDown("Fire1") && weaponTimer.Equals(0) && !gameObject.GetComponent<Functions>().gameStatus.playerIsCrippled && !gameObject.GetComponent<Functions>().gameStatus.playerIsDead)
            Shoot();
    }

    private void Shoot()
    {
        Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        // Converts the interval into FixedUpdate steps; the cast truncates.
        weaponTimer = (int)(firingIntervalInSeconds / Time.fixedDeltaTime);
    }
}
