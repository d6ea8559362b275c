/*
 * Disables the Animator while the Renderer is off-screen and re-enables it when it becomes
 * visible.
 */
using UnityEngine;

public class OnlyAnimateWhenVisible : MonoBehaviour
{
    private Animator animator;
    private float animatorOriginalSpeed;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        animatorOriginalSpeed = animator.speed;
      
    }

    private void Start()
    {
        // The visibility callbacks fire only on changes, so the initial state is set here.
        if (!GetComponent<Renderer>().isVisible)
        {
            animator.enabled = false;
        }
    }

    private void OnBecameVisible()
    {
        animator.enabled = true;
    }

    private void OnBecameInvisible()
    {
        animator.enabled = false;
    }
}
