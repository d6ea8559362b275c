using System;
using UnityEngine;

public class BlobberssonShootFiresFightPhase : BossFightPhase
{
    private BlobberssonScript bossScript;

    public GameObject fireBullet;

    private Transform firePoint;

    private readonly Vector3 firePointLocalPositionInPhase = new Vector3(0.163f, 0.0375f, 0f);

    private readonly float originalFiringIntervalInSeconds = 1f;

    [HideInInspector]
    public float firingIntervalInSeconds = 1f;

    [SerializeField]
    private int firingTimer = 0;

    public override void Awake()
    {
        bossScript = GetComponent<BlobberssonScript>();

        base.Awake();

        firePoint = transform.Find("FirePoint");
    }

    void FixedUpdate()
    {
        // If the game isn't paused or the game hasn't just begun and the firing timer is running
        if (!Time.timeScale.Equals(0f) && firingTimer > 0)
        {
            firingTimer--;
        }
    }

    void Update()
    {
        MakeSureBossIsInPosition();

        CalculateRotation();

        // If the game isn't paused or the game hasn't just begun and the firing timer has stopped
        if (!Time.timeScale.Equals(0f) && firingTimer.Equals(0) && !player.gameStatus.playerIsDead)
        {
            Shoot();
        }
    }

    void MakeSureBossIsInPosition()
    {
        if (Vector2.Distance(transform.position, bossScript.spawnPoint.position) >= 0.5f)
        {
            // make boss walk toward its spawn point until it reaches there
            bossScript.WalkTowardPoint(bossScript.spawnPoint);
        }
        else
        {
            // stop the boss once it is there
            bossScript.rb.velocity = new Vector2(0f, 0f);
        }
    }

    void CalculateRotation()
    {
        // Direction of the player
        Vector3 playerPositionVector = player.transform.position;

        // Distance from boss+firePoint
        Vector3 firePointPositionVector = firePoint.position;
        float distanceX = playerPositionVector.x - firePointPositionVector.x;
        float distanceY = playerPositionVector.y - firePointPositionVector.y;

        double rad = Math.Atan2(distanceY, distanceX);
        double deg = Mathf.Rad2Deg * rad;
        float angle = (float)deg;

        if (transform.rotation.y.Equals(bossScript.spawnPoint.rotation.y))
        {
            // Inverts Angle
            angle *= -1;

            // Rotates the new angle so it matches the default Euler angle rotation
            angle -= 180;
        }

        // rotates firePoint toward player
        Vector3 rot = transform.eulerAngles;
        firePoint.rotation = Quaternion.Euler(0f, rot.y, angle);
    }

    void Shoot()
    {
        Instantiate(fireBullet, firePoint.position, Quaternion.identity);

        firingTimer = (int)(firingIntervalInSeconds / Time.fixedDeltaTime);
    }

    void OnEnable()
    {
        firePoint.localPosition = firePointLocalPositionInPhase;

        if (firingTimer <= 0)
        {
            firingTimer = (int)(0.1f / Time.fixedDeltaTime);
        }

        firingIntervalInSeconds = originalFiringIntervalInSeconds;

        bossScript.rb.velocity = new Vector2(0f, 0f);
        bossScript.rb.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
    }
}
