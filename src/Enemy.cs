using System;
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    private int health = 100;

    Text healthText;

    Functions functions;

    private Vector3 deathEffectScale = new Vector3(5f, 5f, 0f);

    public GameObject deathEffect;

    void Start()
    {
        healthText = gameObject.GetComponentInChildren<Text>();

        // Set initial HP text
        healthText.text = $"HP: {health}";

        functions = GameObject.Find("Player").GetComponent<Functions>();
    }

    public void TakeDamage(int damage)
    {
        // A dead enemy takes no more hits
        if (health.Equals(0))
        {
            return;
        }

        if (damage > 0)
        {
            int newHP = Math.Max(health - damage, 0);

            // update hp text
            UpdateHP(newHP);
        }

        if (health.Equals(0))
        {
            // Die
            Die();
        }
    }

    void UpdateHP(int newHP)
    {
        health = newHP;

        healthText.text = $"HP: {health}";
    }

    void Die()
    {
        // Set our death effect's scale
        deathEffect.transform.localScale = deathEffectScale;

        // Play our death effect where we are (transform.position)
        // Quaternion.identity is just pure, straight up rotation
        Instantiate(deathEffect, transform.position, Quaternion.identity);

        Destroy(gameObject);

        // Increment kill count
        functions.CountKill();
    }
}
