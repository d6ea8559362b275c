/*
 * Boss phase that fires a giant snowball from the FirePoint child every five seconds while the
 * game is unpaused and the player is alive. FixedUpdate counts the timer down and Update shoots
 * once it reaches zero.
 */
using UnityEngine;

public class BlobberssonGiantSnowballFightPhase : BossFightPhase
{
    public GameObject giantSnowball;

    private Transform firePoint;

    private readonly Vector3 firePointLocalPositionInPhase = new Vector3(0.163f, -0.061f, 0f);

    private readonly int firingIntervalInSeconds = 5;
    /// <summary>
    /// The timer starts at 0, so the first snowball goes out on the first unpaused Update.
    /// </summary>
    private int firingTimer = 0;

    public override void Awake()
    {
        base.Awake();
        firePoint = transform.Find("FirePoint");
    }

    void FixedUpdate()
    {
        if (!Time.timeScale.Equals(0f) && firingTimer > 0)
        {
            firingTimer--;
        }
    }

    void Update()
    {
        if (!Time.timeScale.Equals(0f) && firingTimer.Equals(0) && !player.gameStatus.playerIsDead)
        {
            Shoot();
        }
    }

    void Shoot()
    {
        Instantiate(giantSnowball, firePoint.position, firePoint.rotation);

        // The interval is counted in fixed steps, e.g. 5 / 0.02 = 250 FixedUpdate calls.
        firingTimer = (int)(firingIntervalInSeconds / Time.fixedDeltaTime);
    }

    void OnEnable()
    {
        firePoint.localPosition = firePointLocalPositionInPhase;

        firePoint.rotation = new Quaternion(0f, 180f, 0f, 0f);
    }
}
