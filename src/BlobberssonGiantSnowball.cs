/*
 * Flies straight along its own right direction and damages any solid collider it hits that carries
 * a Functions component. It then spawns a scaled impact effect and removes itself, or expires
 * after four seconds if it hits nothing.
 */
using UnityEngine;

public class BlobberssonGiantSnowball : MonoBehaviour
{
    Rigidbody2D rb;

    public GameObject impactEffect;

    [SerializeField]
    private Vector3 impactEffectScale = new Vector3(5f, 5f, 5f);

    private readonly float speed = 5f;

    private readonly int damage = 40;

    private readonly float snowballLife = 4f;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        rb.velocity = transform.right * speed;

        Destroy(gameObject, snowballLife);
    }

    void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (!hitInfo.isTrigger)
        {
            if (hitInfo.TryGetComponent<Functions>(out Functions hit))
            {
                hit.TakeHit(gameObject, damage);
            }

            TriggerSnowballImpact();
        }
    }

    void TriggerSnowballImpact()
    {
        // The scale is set on the referenced object before Instantiate, so the clone copies it.
        impactEffect.transform.localScale = impactEffectScale;

        Instantiate(impactEffect, transform.position, transform.rotation);

        Destroy(gameObject);
    }
}
