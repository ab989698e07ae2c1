/*
 * Exercises the player's health bar, death, melee swing and sun ray, and the ForwardPoint that
 * turns toward the mouse. Projectiles come from GameTest.Shoot, and Homing makes a
 * HomingProjectile tagged BossProjectile.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    public PlayerTests() => StartLevel();

    private static GameObject Homing(float x, float y) => Shoot<Homing>("HomingProjectile", "BossProjectile", x, y);

    [Fact]
    public void HealthBarFollowsHitsAndHealingUpToMax()
    {
        Type("wait 0.02");
        var health = Find<PlayerHealth>("Player");
        // The bar starts at 10: a 3 hit shows 7, and a 5 heal stops at 10 rather than 12.
        health.TakeDamage(3f);
        Assert.Equal(7f, Health);
        health.HealDamage(5f);
        Assert.Equal(10f, Health);
    }

    [Fact]
    public void PlayerDeathLoadsTheLoseScene()
    {
        Type("wait 0.02");
        // 12 damage is more than the 10 health, and a frame later lose scene 3 is active.
        Find<PlayerHealth>("Player").TakeDamage(12f);
        Type("wait 0.02");
        Assert.Contains("[audio] play PlayerDeath", Log);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void SwingHitsEnemiesInRangeUntilTheyDie()
    {
        Hide();
        Type("move 25 0");
        Type("wait 0.1");
        var swing = Find<PlayerSwing>("SwingArea");
        // Hidden at x 25, the player faces an enemy that does not fight back. One swing hits once;
        // after ClearList, three swings add only two hits, since the enemy dies and is gone 0.04 s
        // later.
        swing.Swing();
        Assert.Equal(1, Count("[audio] play MoonConnectMetallic"));
        swing.ClearList();
        swing.Swing();
        swing.Swing();
        swing.Swing();
        Assert.Equal(3, Count("[audio] play MoonConnectMetallic"));
        Type("wait 0.04");
        Assert.Null(GameObject.Find("BasicEnemy"));
    }

    [Fact]
    public void SwingDeflectsAHomingProjectileInRange()
    {
        Type("wait 0.02");
        // Screen (800, 900) aims straight up at the shot 2.5 units above, so one swing removes it
        // before it costs any health.
        Input.mousePosition = new Vector3(800f, 900f);
        Homing(0f, 2.5f);
        Type("wait 0.02");
        var swing = Find<PlayerSwing>("SwingArea");
        swing.ClearList();
        swing.Swing();
        Type("wait 0.06");
        Assert.Null(GameObject.Find("HomingProjectile(Clone)"));
        Assert.Equal(10f, Health);
    }

    [Fact]
    public void SunRayFliesAlongItsRightAndHitsAnEnemy()
    {
        Hide();
        Type("move 0 20");
        Type("wait 0.04");
        // At 90° the ray's right axis is (0, 1), so it rises past 21.5 in 0.2 s, then hits the
        // enemy and is destroyed by 0.5 s.
        var ray = SunRay(0f, 21f, 90f);
        Type("wait 0.2");
        Assert.True(ray.transform.position.y > 21.5f);
        Type("wait 0.3");
        Assert.Contains("[audio] play SunConnect", Log);
        Assert.True(ray == null);
    }

    [Fact]
    public void SunRayDestroysAHomingProjectileAndExpiresAfterTwoSeconds()
    {
        Type("wait 0.02");
        Homing(4f, 0f);
        SunRay(0f, 0f, 0f);
        Type("wait 0.5");
        Assert.Null(GameObject.Find("HomingProjectile(Clone)"));
        Assert.Null(GameObject.Find("SunRay(Clone)"));
        Assert.Equal(10f, Health);

        // A 135° ray meets nothing, so it lives past 1.9 s and is destroyed by 2.1 s.
        var ray = SunRay(0f, 0f, 135f);
        Type("wait 1.9");
        Assert.True(ray != null);
        Type("wait 0.2");
        Assert.True(ray == null);
    }

    [Fact]
    public void ForwardPointTurnsToTheMouse()
    {
        Input.mousePosition = new Vector3(1600f, 450f);
        Type("wait 0.04");
        Assert.Equal(1f, GameObject.Find("ForwardPoint").transform.up.x, 3);
        Input.mousePosition = new Vector3(800f, 0f);
        Type("wait 0.02");
        Assert.Equal(-1f, GameObject.Find("ForwardPoint").transform.up.y, 3);
    }
}
