using System;
using UnityEngine;

public class Functions : MonoBehaviour
{
    public GameStatus gameStatus;

    public int health = 100;

    public int kills = 0;

    [HideInInspector]
    public bool levelHasBoss;
    [HideInInspector]
    public bool bossIsDefeated;

    // The HUD's boss health bar
    public GameObject bossHealthBar;

    public void TakeHit(GameObject attacker, int damage)
    {
        health = Math.Max(health - damage, 0);

        if (health.Equals(0))
        {
            gameStatus.playerIsDead = true;
        }
    }

    public void CountKill()
    {
        kills++;
    }
}
