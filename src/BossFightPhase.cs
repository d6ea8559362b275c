/*
 * Base for boss phases; Awake finds the Player object's Functions component for subclasses.
 */
using UnityEngine;

public class BossFightPhase : MonoBehaviour
{
    public Functions player;

    public virtual void Awake()
    {
        player = GameObject.Find("Player").GetComponent<Functions>();
    }
}
