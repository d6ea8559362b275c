using UnityEngine;

public class CheckpointImpactEffectTrigger : MonoBehaviour
{
    public GameObject impactEffect;

    void OnDestroy()
    {
        // Note: Time.timeScale is set to 0f and Time.deltaTime is set to 0 at the end of the level, when this method is called.
        // If the level is ending (the player has collided with the levelEndMarker), it will call this method
        // but won't show the OneShotImpactEffectOnCheckpoint prefab
        if (Time.timeScale > 0f && Time.deltaTime > 0f)
        {
            PlayImpactEffect();
        }
    }

    void PlayImpactEffect()
    {
        GameObject impactEffectGameObject = Instantiate(impactEffect, transform.position, Quaternion.identity);
        Destroy(impactEffectGameObject, impactEffectGameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
    }
}
