/*
 * Destroys the object once its current animation length plus delay seconds have passed.
 */
using UnityEngine;

public class ImpactEffect : MonoBehaviour
{
    public float delay;
    void Start()
    {
        Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
    }
}
