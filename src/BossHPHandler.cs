/*
 * Copies the inspector health value into the boss's health and max health at Start.
 */
using UnityEngine;

public class BossHPHandler : MonoBehaviour
{
    public int health = 1000;

    private BossScript bossScript;

    void Start()
    {
        bossScript = gameObject.GetComponent<BossScript>();

        bossScript.maxHealth = health;
        bossScript.health = health;
    }
}
