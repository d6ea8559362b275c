/*
 * Boss phase that loops through Scream, Run and Shoot sub-phases. Scream waits out a timed
 * animation, Run walks the boss to one of two points and flips it there, and Shoot turns on the
 * BlobberssonShootFiresFightPhase component at a faster rate for a set time. Sub-phase timers and
 * the boss's gravity-change delay count down in FixedUpdate, while Update checks them and calls
 * NextSubPhase, which ends the old sub-phase and starts the next. Ground collisions keep
 * BlobberssonScript.isGrounded current for its walking.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlobberssonPanicFightPhase : BossFightPhase
{
    private Transform firePoint;

    private readonly Vector3 firePointLocalPositionInFightPhase = new Vector3(0.163f, -0.0375f, 0f);

    private BlobberssonScript bossScript;

    private Transform pointA;
    private Transform pointB;
    private Transform currentPoint;

    private static readonly List<string> subPhases = new List<string> {
        "Scream", "Run", "Shoot"
    };
    /// <summary>
    /// Starts at Scream with a zero timer, so the first Update moves straight on to Run without
    /// playing the scream animation.
    /// </summary>
    public string currentSubPhase = subPhases[0];

    public int subPhaseTimer = 0;
    public readonly float screamSubPhaseLength = 2f;
    public readonly float shootSubPhaseLength = 5f;

    public override void Awake()
    {
        base.Awake();

        firePoint = transform.Find("FirePoint");

        bossScript = GetComponent<BlobberssonScript>();

        pointA = GameObject.Find("BlobberssonPanicFightPhasePointA").transform;
        pointB = GameObject.Find("BlobberssonPanicFightPhasePointB").transform;
        currentPoint = pointB;
    }

    void Start()
    {
        // Point A is moved onto the spawn point, so Run goes back and forth between the spawn
        // position and point B, heading for B first.
        pointA.position = bossScript.spawnPoint.position;

        bossScript.isGrounded = false;
    }

    void OnEnable()
    {
        firePoint.localPosition = firePointLocalPositionInFightPhase;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            bossScript.isGrounded = true;

            // Touching or leaving ground restarts the delay that WalkTowardPoint waits out before
            // it switches to the airborne gravity scale.
            bossScript.gravityScaleChangeDelayTimer = (int)(bossScript.gravityScaleChangeDelayInSeconds / Time.fixedDeltaTime);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            bossScript.isGrounded = false;

            bossScript.gravityScaleChangeDelayTimer = (int)(bossScript.gravityScaleChangeDelayInSeconds / Time.fixedDeltaTime);
        }
    }

    void FixedUpdate()
    {
        if (!bossScript.gravityScaleChangeDelayTimer.Equals(0))
        {
            bossScript.gravityScaleChangeDelayTimer--;
        }

        if (!subPhaseTimer.Equals(0))
        {
            subPhaseTimer--;
        }
    }

    void Update()
    {
        if (currentSubPhase.Equals("Scream") && subPhaseTimer.Equals(0))
        {
            NextSubPhase();
        }
        else if (currentSubPhase.Equals("Run"))
        {
            bossScript.WalkTowardPoint(currentPoint);

            // Arrival counts anywhere within 0.5 units of the point, not an exact match.
            if (Vector2.Distance(transform.position, currentPoint.position) < 0.5f)
            {
                ReachPoint();
            }
        }
        else if (currentSubPhase.Equals("Shoot") && subPhaseTimer.Equals(0))
        {
            NextSubPhase();
        }
    }

    void ReachPoint()
    {
        SwitchPoint();
        // flip boss
        bossScript.Flip();

        NextSubPhase();
    }

    void SwitchPoint()
    {
        if (currentPoint.Equals(pointA))
        {
            currentPoint = pointB;
        }
        else if (currentPoint.Equals(pointB))
        {
            currentPoint = pointA;
        }
    }

    /// <summary>
    /// With no index the next sub-phase in the list is chosen, wrapping after Shoot back to Scream
    /// (index 3 becomes 0).
    /// </summary>
    void NextSubPhase(int? index = null)
    {
        if (currentSubPhase.Equals("Scream"))
        {
            Debug.Log("Scream sub-phase ending");
        }
        else if (currentSubPhase.Equals("Run"))
        {
            Debug.Log("Run sub-phase ending");
            bossScript.rb.velocity = new Vector2(0f, 0f);
            // Velocity is zeroed and Y frozen so the boss stands still through the following Shoot
            // sub-phase.
            bossScript.rb.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
        }
        else if (currentSubPhase.Equals("Shoot"))
        {
            Debug.Log("Shoot sub-phase ending");
            gameObject.GetComponent<BlobberssonShootFiresFightPhase>().enabled = false;
        }

        index ??= subPhases.IndexOf(currentSubPhase) + 1;

        if (index >= subPhases.Count)
        {
            index = 0;
        }

        currentSubPhase = subPhases[index.Value];

        if (currentSubPhase.Equals("Scream"))
        {
            Debug.Log("Scream sub-phase starting");
            gameObject.GetComponent<Animator>().SetTrigger("Scream");
            subPhaseTimer = (int)(screamSubPhaseLength / Time.fixedDeltaTime);
        }
        else if (currentSubPhase.Equals("Run"))
        {
            Debug.Log("Run sub-phase starting");
            // Unfreezing Y lets gravity act on the boss while it runs.
            bossScript.rb.constraints = RigidbodyConstraints2D.FreezeRotation;
        }
        else if (currentSubPhase.Equals("Shoot"))
        {
            Debug.Log("Shoot sub-phase starting");
            BlobberssonShootFiresFightPhase shootFires = gameObject.GetComponent<BlobberssonShootFiresFightPhase>();

            // Enabling runs its OnEnable, which resets the interval to its original value, so the
            // faster 0.3 s interval must be set afterwards.
            shootFires.enabled = true;
            shootFires.firingIntervalInSeconds = 0.3f;
            // e.g. 5 / 0.02 = 250 fixed steps.
            subPhaseTimer = (int)(shootSubPhaseLength / Time.fixedDeltaTime);
        }
    }
}
