/*
 * Tracks a boss's health and fight state, sharing flags and the health bar with the player's
 * Functions component. Start moves the boss to the spawn point and keeps BossFight disabled until
 * EnterBossFight enables it. TakeDamage lowers health, redraws the bar through UpdateHP, asks
 * BossFight to check its phase, and calls Defeat at zero, which ends the fight, spawns the death
 * effect and removes the boss.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BossScript : MonoBehaviour
{
    GameObject player;
    Functions functions;
    [HideInInspector]
    public Rigidbody2D rb;
    public Transform spawnPoint;
    BossFight bossFight;

    public int maxHealth;
    public int health;
    public GameObject deathEffect;
    public Vector3 deathEffectScale = new Vector3(26.25f,26.25f,0f);

    [HideInInspector]
    public bool isGrounded;
    public float nonGroundedGravityScale = 30f;
    public float groundedGravityScale = 1f;
    public int gravityScaleChangeDelayTimer;
    public float gravityScaleChangeDelayInSeconds = 0.1f;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    
    void Start()
    {
        player = GameObject.Find("Player");
        functions = player.GetComponent<Functions>();
        functions.levelHasBoss = true;
        spawnPoint = GameObject.Find("BossSpawnPoint").transform;
        transform.position = spawnPoint.position;
        bossFight = GetComponent<BossFight>();
        bossFight.enabled = false;
    }
    
    public void TakeDamage(int damage)
    {
        if (damage > 0)
        {
            // Clamped at zero so the equality check below still fires on overkill: health 5 and
            // damage 8 give 0, not -3.
            int newHP = Math.Max(health - damage, 0);
            UpdateHP(newHP);
            bossFight.CheckFightPhase();
        }
        // Checked even when damage is zero or negative, so a boss already at zero health is still
        // defeated, once.
        if (health.Equals(0) && !functions.bossIsDefeated)
        {
            Defeat();
        }
    }

    public void UpdateHP(int newHP)
    {
        health = newHP;

        //Update the health bar
        GameObject bar = functions.bossHealthBar.transform.Find("Fill").gameObject;
        Color barColor = bar.GetComponent<Image>().color;
        // Colour fades from green to red as health drops: at 25 of 100, r is 0.75 and g is 0.25.
        barColor.r = 1.0f - (float)health / maxHealth;
        barColor.g = (float)health / maxHealth;
        bar.GetComponent<Image>().color = barColor;
        // The slider is fed the same 0 to 1 fraction as the colour.
        functions.bossHealthBar.GetComponent<Slider>().value = (float)health / maxHealth;
    }
    void Defeat()
    {
        ExitBossFight();
        // The scale is set on the prefab before Instantiate, so the spawned copy takes it.
        deathEffect.transform.localScale = deathEffectScale;
        Instantiate(deathEffect, transform.position, Quaternion.identity);
        Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so this line still runs, and the flag
        // stops TakeDamage from calling Defeat again.
        functions.bossIsDefeated = true;
    }

    public void EnterBossFight()
    {
        functions.gameStatus.isBossFight = true;
        functions.bossHealthBar.SetActive(true);
        bossFight.enabled = true;
    }

    public void ExitBossFight()
    {
        functions.gameStatus.isBossFight = false;
        functions.bossHealthBar.SetActive(false);
        bossFight.enabled = false;
    }
}
