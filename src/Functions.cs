using System;
using UnityEngine;
using UnityEngine.SceneManagement;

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

    public GameObject inGameMenu;

    public MessageBoxManager messageBox;

    void Start()
    {
        // The level end and the pause menu leave the game stopped
        Time.timeScale = 1f;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !Time.timeScale.Equals(0f))
        {
            // Pause the game
            Time.timeScale = 0f;
            inGameMenu.SetActive(true);
        }
    }

    void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (hitInfo.name.Contains("Checkpoint"))
        {
            // Its CheckpointImpactEffectTrigger plays the effect
            Destroy(hitInfo.gameObject);
        }
        else if (hitInfo.name.Contains("LevelEndMarker"))
        {
            ReachLevelEnd();
        }
        else if (hitInfo.name.Contains("BossFightTrigger") && !gameStatus.isBossFight && !bossIsDefeated)
        {
            GameObject.FindGameObjectWithTag("Boss").GetComponent<BossScript>().EnterBossFight();
        }
    }

    void ReachLevelEnd()
    {
        if (levelHasBoss && !bossIsDefeated)
        {
            messageBox.ShowMessage("Defeat the boss first!", 3);
            return;
        }

        // Stop the game, so that no checkpoint plays its effect when the level unloads
        Time.timeScale = 0f;

        SaveDataHandler.SaveData saveData = SaveDataHandler.ReadSaveData();
        string levelName = SceneManager.GetActiveScene().name.GetLevelName();
        if (!saveData.levelsCleared.Contains(levelName))
        {
            saveData.levelsCleared.Add(levelName);
        }
        SaveDataHandler.WriteSaveData(saveData);

        SceneManager.LoadScene("Main Menu");
    }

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
