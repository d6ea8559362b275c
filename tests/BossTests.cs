/*
 * Plays the third level through host commands and checks the boss fight from its start to its
 * defeat. The constructor saves levels 1 and 2 as cleared, reloads the menu and opens level 3.
 * Each test then moves the player into the arena and asserts on health, phase components,
 * projectiles and the level end. Most damage is dealt by calling TakeDamage directly, so each
 * phase can be reached without aiming shots.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BossTests : GameTest
{
    public BossTests()
    {
        // Save only writes the file; Restart reloads the main menu scene so that it starts again
        // with both levels cleared.
        Save("level1", "level2");
        Restart();
        Host.Run("click LevelsButton", "click Level3Button", "wait 2");
    }

    static BossScript Boss => Find<BossScript>("Blobbersson");

    static Functions Player => Find<Functions>("Player");

    /// <summary>
    /// Moving the player to x 25 starts the fight; before that, even a long wait leaves BossFight
    /// disabled and no fire bullet spawned.
    /// </summary>
    static void EnterArena() => Host.Run("goto 25 0", "wait 1");

    [Fact]
    public void FightStaysOffUntilThePlayerEntersTheArena()
    {
        Assert.Equal(new Vector3(40f, 1f, 0f), Boss.transform.position);
        Assert.True(Player.levelHasBoss);
        Host.Run("wait 60");
        Assert.False(Boss.GetComponent<BossFight>().enabled);
        Assert.Null(GameObject.Find("FireBullet(Clone)"));

        EnterArena();
        Assert.True(Player.gameStatus.isBossFight);
        Assert.NotNull(GameObject.Find("BossHealthBar"));
        Assert.True(Boss.GetComponent<BlobberssonShootFiresFightPhase>().enabled);
    }

    [Fact]
    public void DamageMovesTheBarAndThePhases()
    {
        EnterArena();
        Host.Run("goto 10 2", "press Fire1", "wait 75");
        Assert.Equal(980, Boss.health);
        // 980 - 80 = 900 of 1000, so the bar reads 0.9 and the fill has moved a tenth of the way:
        // red 0.1, green 0.9.
        Boss.TakeDamage(80);
        Assert.Equal(0.9f, Find<Slider>("BossHealthBar").value, 3);
        Color fill = Find<Image>("Fill").color;
        Assert.Equal(0.1f, fill.r, 3);
        Assert.Equal(0.9f, fill.g, 3);

        Boss.TakeDamage(300);
        Assert.False(Boss.GetComponent<BlobberssonShootFiresFightPhase>().enabled);
        Assert.True(Boss.GetComponent<BlobberssonGiantSnowballFightPhase>().enabled);
        Boss.TakeDamage(300);
        Assert.False(Boss.GetComponent<BlobberssonGiantSnowballFightPhase>().enabled);
        Assert.True(Boss.GetComponent<BlobberssonPanicFightPhase>().enabled);
    }

    [Fact]
    public void FireBulletFliesTowardThePlayerAndTakes20()
    {
        EnterArena();
        Host.Run("wait 10");
        // Both components are negative because the player at (25, 0) is left of and below the boss
        // at (40, 1).
        Vector2 velocity = Find<Rigidbody2D>("FireBullet(Clone)").velocity;
        Assert.True(velocity.x < 0f && velocity.y < 0f);
        Host.Run("wait 70");
        Assert.Equal(80, Player.health);
    }

    [Fact]
    public void GiantSnowballFliesLeftAndTakes40()
    {
        EnterArena();
        Boss.TakeDamage(400);
        Host.Run("wait 2");
        Assert.Equal(new Vector2(-5f, 0f), Find<Rigidbody2D>("BlobberssonGiantSnowball(Clone)").velocity);
        Host.Run("wait 130");
        Assert.Equal(60, Player.health);
        Assert.Equal(5f, GameObject.Find("GiantSnowballImpactEffect(Clone)").transform.localScale.x);
    }

    [Fact]
    public void PanicPhaseScreamsRunsTurnsAndShoots()
    {
        EnterArena();
        // 700 damage leaves 300, the panic phase, whose sub-phases are expected to run Run, Shoot,
        // Scream and Shoot, ending turned to 180 degrees near x 40.
        Boss.TakeDamage(700);
        BlobberssonPanicFightPhase panic = Boss.GetComponent<BlobberssonPanicFightPhase>();
        Host.Run("wait 2");
        Assert.Equal("Run", panic.currentSubPhase);

        Host.Run("wait 105");
        Assert.Equal("Shoot", panic.currentSubPhase);
        Assert.Equal(0f, Boss.transform.eulerAngles.y, 3);
        Assert.Equal(0.3f, Boss.GetComponent<BlobberssonShootFiresFightPhase>().firingIntervalInSeconds);

        Host.Run("wait 250");
        Assert.Equal("Scream", panic.currentSubPhase);
        Assert.Contains("Scream", Boss.GetComponent<Animator>().triggers);
        Assert.False(Boss.GetComponent<BlobberssonShootFiresFightPhase>().enabled);
        Host.Run("wait 101");
        Assert.Equal("Shoot", panic.currentSubPhase);
        Assert.Equal(180f, Boss.transform.eulerAngles.y, 3);
        Assert.InRange(Boss.transform.position.x, 39.5f, 40.5f);
    }

    [Fact]
    public void DefeatHidesTheBarRemovesTheBossAndOpensTheLevelEnd()
    {
        EnterArena();
        Boss.TakeDamage(1000);
        Assert.Null(GameObject.Find("BossHealthBar"));
        Host.Run("wait 1");
        Assert.Null(GameObject.Find("Blobbersson"));
        Assert.NotNull(GameObject.Find("BossDeathEffect(Clone)"));

        // With the boss dead, the level end at x 60 is accepted and records level3.
        Host.Run("goto 60 0", "wait 2");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("level3", Saved());
    }
}
