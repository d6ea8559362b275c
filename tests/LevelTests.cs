/*
 * Plays the first level through host commands and checks shooting, the camera, pausing,
 * checkpoints, the level end and damage to the player. The constructor opens level 1 from the main
 * menu, so each test starts in that scene on a fresh save. Count tallies scene objects by name to
 * follow spawned snowballs and effects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    public LevelTests() => Host.Run("click LevelsButton", "click Level1Button", "wait 1");

    static Functions Player => Find<Functions>("Player");

    static int Count(string name) => Engine.Objects().Count(g => g.name == name);

    [Fact]
    public void SnowballsHitTheEnemyAndFiveKillIt()
    {
        // Each hit takes 20 from the enemy, so the HP text reads 80; five hits kill it: one here,
        // three in the loop and one after.
        Host.Run("press Fire1", "wait 1");
        Assert.Equal(1, Count("Snowball(Clone)"));
        Host.Run("wait 20");
        Assert.Equal("HP: 80", Find<Text>("HP").text);
        Assert.Equal(0, Count("Snowball(Clone)"));
        Assert.Equal(1, Count("SnowballImpactEffect(Clone)"));

        for (int shot = 0; shot < 3; shot++)
            Host.Run("press Fire1", "wait 11");
        Host.Run("press Fire1", "wait 18");
        Assert.Null(GameObject.Find("Enemy"));
        Assert.Equal(1, Player.kills);
        Assert.Equal(5f, GameObject.Find("EnemyDeathEffect(Clone)").transform.localScale.x);

        Host.Run("wait 26");
        Assert.Equal(0, Count("EnemyDeathEffect(Clone)") + Count("SnowballImpactEffect(Clone)"));
    }

    [Fact]
    public void SnowballIsGoneAfterTwoSecondsWhenItHitsNothing()
    {
        // At (20, 5) the shot hits nothing: it still exists after 99 waits and is gone after 4
        // more.
        Host.Run("goto 20 5", "press Fire1", "wait 99");
        Assert.Equal(1, Count("Snowball(Clone)"));
        Host.Run("wait 4");
        Assert.Equal(0, Count("Snowball(Clone)"));
    }

    [Fact]
    public void WeaponFiresOncePerCooldownAndNotWhilePausedOrDead()
    {
        // The second press falls inside the cooldown; later presses while paused, or after 100
        // damage kills the player, add none.
        Host.Run("goto 20 5", "press Fire1", "wait 1", "press Fire1", "wait 1");
        Assert.Equal(1, Count("Snowball(Clone)"));

        Host.Run("wait 10", "press Escape", "wait 1", "press Fire1", "wait 1");
        Assert.Equal(1, Count("Snowball(Clone)"));

        Host.Run("click ResumeButton");
        Player.TakeHit(null, 100);
        Host.Run("press Fire1", "wait 1");
        Assert.Equal(1, Count("Snowball(Clone)"));
    }

    [Fact]
    public void CameraFollowsThePlayerDownToALowestHeight()
    {
        Host.Run("goto 10 6", "wait 1");
        // The camera sits 2 right of and 0.5 above the player at z -10; at y -20 it stops at -10 /
        // 1.2 + 1.5 ≈ -6.83, and the HUD stays at that height.
        Assert.Equal(new Vector3(12f, 6.5f, -10f), GameObject.Find("Main Camera").transform.position);
        Host.Run("goto 10 -20", "wait 1");
        Assert.Equal(-10f / 1.2f + 1.5f, GameObject.Find("Main Camera").transform.position.y, 3);
        Assert.Equal(-10f / 1.2f + 1.5f, GameObject.Find("HUD").transform.position.y, 3);
    }

    [Fact]
    public void EnemyAnimatesOnlyOnScreen()
    {
        Host.Run("goto 40 0", "wait 2");
        Assert.False(Find<Animator>("Enemy").enabled);
        Host.Run("goto 0 0", "wait 2");
        Assert.True(Find<Animator>("Enemy").enabled);
    }

    [Fact]
    public void EscapePausesResumeRunsOnAndBackLoadsTheMainMenu()
    {
        Host.Run("press Escape", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Host.Run("click ResumeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("InGameMenu"));

        Host.Run("press Escape", "wait 1", "click BackToMainMenuButton", "wait 1");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CheckpointIsRemovedWithItsEffect()
    {
        Host.Run("goto 15 0", "wait 1");
        Assert.Null(GameObject.Find("Checkpoint"));
        Assert.Equal(1, Count("CheckpointImpactEffect(Clone)"));
        Host.Run("wait 26");
        Assert.Equal(0, Count("CheckpointImpactEffect(Clone)"));
    }

    [Fact]
    public void LevelEndRecordsTheLevelOnceAndOpensTheNext()
    {
        // The first visit stops time; after the level is replayed and its end reached again,
        // level1 is in the save exactly once and level 2 then opens at normal speed.
        Host.Run("goto 60 0", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Host.Run("wait 1", "click LevelsButton", "click Level1Button", "wait 1", "goto 60 0", "wait 2");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, Count("CheckpointImpactEffect(Clone)"));
        Assert.Equal(new[] { "level1" }, Saved());

        Host.Run("click LevelsButton", "click Level2Button", "wait 2");
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelEndIsRefusedWithAMessageWhileTheBossLives()
    {
        // Set by hand, levelHasBoss makes the level end refuse: the scene stays, a 350 by 90
        // message shows, and it is gone after 150 more waits.
        Player.levelHasBoss = true;
        Host.Run("goto 60 0", "wait 2");
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        Assert.Equal("Defeat the boss first!", Find<Text>("Text").text);
        Assert.Equal(350f, Find<RectTransform>("Panel").sizeDelta.x);
        Assert.Equal(90f, Find<RectTransform>("Panel").sizeDelta.y);
        Host.Run("wait 150");
        Assert.Null(GameObject.Find("MessageBox"));
    }

    [Fact]
    public void TakeHitStopsAtZeroAndKillsThePlayer()
    {
        // Two hits of 40 leave the player alive; the third would go below zero, so health stops at
        // 0 and the player is dead.
        Player.TakeHit(null, 40);
        Player.TakeHit(null, 40);
        Assert.False(Player.gameStatus.playerIsDead);
        Player.TakeHit(null, 40);
        Assert.Equal(0, Player.health);
        Assert.True(Player.gameStatus.playerIsDead);
    }
}
