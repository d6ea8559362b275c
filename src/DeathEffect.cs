using UnityEngine;

public class DeathEffect : MonoBehaviour
{
    void Start()
    {
        // Destroys our effect when it is done with its animation
        Destroy(gameObject, gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
    }
}
