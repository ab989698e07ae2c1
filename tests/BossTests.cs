/*
 * Drives the boss fight with typed moves and waits plus direct damage calls, then checks the
 * logged audio, the phase, the scene, the time scale, the health bar and positions. The
 * constructor starts the level with the player's maxHealth set to 100. The phase-two tests get
 * there through WakeBossAtPhaseTwo rather than by fighting.
 */
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    public BossTests()
    {
        StartLevel();
        // Room to take the boss's attacks for the length of a test.
        Engine.Set(Find<PlayerHealth>("Player"), "maxHealth", 100f);
    }

    /// <summary>
    /// Steps to y -24, where the first test sees the boss music start. It then deals 25 Moon damage
    /// and waits 1.1 s, the time the second test needs before the Eyeball appears.
    /// </summary>
    private void WakeBossAtPhaseTwo()
    {
        Type("move 0 -24");
        Type("wait 0.04");
        Find<BossHealth>("Boss").TakeDamage(25f, Forms.Moon);
        Type("wait 1.1");
    }

    [Fact]
    public void PhaseOneFiresCometHomingAndJupiterOnTheirTimers()
    {
        Type("move 0 -24");
        Type("wait 0.02");
        Assert.Contains("[audio] stop GameMusic", Log);
        Assert.Contains("[audio] play BossMusic", Log);
        // Counts after 5.2 s of phase one; the newline after Jupiter keeps JupiterExplosion from
        // being counted as a Jupiter shot.
        Type("wait 5.2");
        Assert.Equal(2, Count("[audio] play CometProjectile"));
        Assert.Equal(1, Count("[audio] play Jupiter\n"));
        Assert.Equal(1, Count("[audio] play HomingProjectile"));
        Assert.Equal(-24f, GameObject.Find("SpawnPoints").transform.position.y);
        Type("wait 1.3");
        Assert.Equal(94f, Health);
        Type("wait 0.6");
        Assert.Contains("[audio] play JupiterExplosion", Log);
        Assert.NotNull(GameObject.Find("JupiterBit(Clone)"));
        Type("wait 1");
        Assert.True(Health < 93f);
    }

    [Fact]
    public void BossHealthScalesResistedHitsAndChangesPhaseThenDies()
    {
        // Screen (800, -2700) lies straight below, as the ForwardPoint test shows for (800, 0),
        // and a 270° ray's right axis is (0, -1), so the swing and the ray both aim down at the
        // boss.
        Type("move 0 -31.6");
        Type("wait 0.04");
        Input.mousePosition = new Vector3(800f, -2700f);
        Type("wait 0.02");
        var swing = Find<PlayerSwing>("SwingArea");
        swing.ClearList();
        swing.Swing();
        SunRay(0f, -31.6f, 270f);
        Type("wait 0.1");
        var boss = Find<BossHealth>("Boss");
        // 60 Sun damage, after the swing and the ray, still leaves phase 1 while 25 Moon in the
        // helper is enough, so Sun counts for less here; 2.8 Moon more reaches phase 2.
        boss.TakeDamage(60f, Forms.Sun);
        Assert.Equal(1, Find<BossAI>("Boss").GetCurrentPhase());
        boss.TakeDamage(2.8f, Forms.Moon);
        Assert.Equal(2, Find<BossAI>("Boss").GetCurrentPhase());
        Assert.Null(GameObject.Find("Eyeball"));
        Type("wait 1.1");
        Assert.Contains("[audio] stop BossMusic", Log);
        Assert.Contains("[audio] play BossMusic2", Log);
        Assert.NotNull(GameObject.Find("Eyeball"));

        // 24.9 Sun does not kill but 1 Moon does. The time scale drops to 0 at once, and win scene
        // 2 loads between 1.9 and 2.1 s with the time scale back at 1.
        boss.TakeDamage(24.9f, Forms.Sun);
        Assert.DoesNotContain("BossDeath", Log);
        boss.TakeDamage(1f, Forms.Moon);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("[audio] play BossDeath", Log);
        Type("wait 1.9");
        Assert.Equal(1, Scene);
        Type("wait 0.2");
        Assert.Equal(2, Scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("[audio] play WinMusic", Log);
    }

    [Fact]
    public void PhaseTwoChasesSlashesAndSmashes()
    {
        WakeBossAtPhaseTwo();
        var boss = GameObject.Find("Boss").transform;
        Type("wait 0.5");
        Assert.True(boss.position.y > -33f);
        Type("wait 4.5");
        Assert.Contains("Hitting", Log);
        Assert.Contains("[audio] play BossSlash", Log);
        Assert.Contains("Smashing", Log);
        Assert.Contains("[audio] play BossSmash", Log);
        Assert.NotNull(GameObject.Find("MoonSplitLeft(Clone)"));
        Assert.False(Find<SpriteRenderer>("MoonArea").enabled);
        // 100 - 1 - 3 = 96, so at least 4 health must have been lost.
        Assert.True(Health <= 100f - 1f - 3f);
        float y = boss.position.y;
        Type("move 0 -10");
        Type("wait 1");
        Assert.True(boss.position.y > y + 1f);
    }

    [Fact]
    public void PupilMovesTowardThePlayerWithinItsRadiusSquashed()
    {
        WakeBossAtPhaseTwo();
        var eyeball = GameObject.Find("Eyeball").transform;
        // Puts the player level with the eye at x 10. The pupil's offset is 0.5 toward the player
        // with x halved: a player due right gives expected (0.5, 0) and an offset of (0.25, 0).
        Type("move 10 " + eyeball.position.y);
        Type("wait 0.02");
        Vector3 offset = GameObject.Find("Pupil").transform.position - eyeball.position;
        Vector3 expected = (new Vector3(10f, GameObject.Find("Player").transform.position.y) - eyeball.position).normalized * 0.5f;
        Assert.Equal(expected.x * 0.5f, offset.x, 3);
        Assert.Equal(expected.y, offset.y, 3);
    }
}
