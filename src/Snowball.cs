/*
 * Moves the object along its own right direction at Start and destroys it after snowballLife
 * unless a trigger contact ends it sooner. Non-trigger colliders take damage if they carry Enemy
 * or else BossScript, then always get the impact effect; trigger colliders end it only when their
 * name contains "Snowball".
 */
using UnityEngine;

public class Snowball : MonoBehaviour
{
    [SerializeField] private Vector3 impactEffectScale = new(1f, 1f, 1f);

    private readonly float speed = 20f;
    private readonly int damage = 20;
    private readonly float snowballLife = 2f; // seconds

    public Rigidbody2D rb;
    public GameObject impactEffect;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = transform.right * speed;
        Destroy(gameObject, snowballLife);
    }

    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (!hitInfo.isTrigger)
        {
            if (hitInfo.TryGetComponent<Enemy>(out var enemy))
            {
                enemy.TakeDamage(damage);
            }
            else if (hitInfo.TryGetComponent<BossScript>(out var boss))
            {
                boss.TakeDamage(damage);
            }
            TriggerImpact();
        }
        else
        {
            if (hitInfo.name.Contains("Snowball"))
            {
                TriggerImpact();
            }
        }
    }

    private void TriggerImpact()
    {   
        // Scale is set on the source object so the spawned copy starts with it.
        impactEffect.transform.localScale = impactEffectScale;
        Instantiate(impactEffect, transform.position, transform.rotation);
        Destroy(gameObject);
    }  
}
