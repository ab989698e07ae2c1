/*
 * Checks the level's enemies by moving the player and waiting: a room that creates its BasicEnemy
 * on entry, the basic chaser and its swing, the rammer, the shooter, enemy health by form and an
 * eye that tracks the player. Here the health bar starts at 10, so one enemy hit reads as 9.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    public EnemyTests() => StartLevel();

    [Fact]
    public void RoomWakesItsEnemiesOnceWhenThePlayerEnters()
    {
        // No BasicEnemy exists until the player steps to (20, 0); a frame later it exists and the
        // room's collider is off, so the room cannot wake it again.
        Type("wait 0.1");
        Assert.Null(GameObject.Find("BasicEnemy"));
        Type("move 20 0");
        Type("wait 0.02");
        Assert.NotNull(GameObject.Find("BasicEnemy"));
        Assert.False(Find<Collider2D>("BasicRoom").enabled);
    }

    [Fact]
    public void BasicEnemyChasesAndSwingsAtThePlayer()
    {
        Type("move 20 0");
        Type("wait 1.5");
        // From x 24, where the next test shows it waiting, the enemy closes to x 20.9 within 1.5
        // s, swings and costs 1 health.
        Assert.Equal(20.9f, GameObject.Find("BasicEnemy").transform.position.x, 2);
        Assert.Contains("[audio] play EnemyBasicSwing", Log);
        Assert.Equal(9f, Health);
    }

    [Fact]
    public void BasicEnemyHoldsStillWhileThePlayerIsHiddenOrItIsStunned()
    {
        Hide();
        Type("move 20 0");
        Type("wait 1");
        Assert.Equal(24f, GameObject.Find("BasicEnemy").transform.position.x);
        // Sets isVisible back to true, the reverse of Hide(). The 1 s stun then holds the enemy at
        // x 24 through 0.9 s, and it has moved by 1.1 s.
        Engine.Set(Find<FormManager>("Player"), "isVisible", true);
        Find<EnemyAIBasic>("BasicEnemy").Stun(1f);
        Type("wait 0.9");
        Assert.Equal(24f, GameObject.Find("BasicEnemy").transform.position.x);
        Type("wait 0.2");
        Assert.True(GameObject.Find("BasicEnemy").transform.position.x < 24f);
    }

    [Fact]
    public void BasicSwingHurtsOnlyAPlayerInsideItsTrigger()
    {
        // Hiding keeps the enemy from acting on its own, so only the two manual swings count: at x
        // 20 the player is outside the trigger, at 23.5 inside, which leaves health at 9.
        Hide();
        Type("move 20 0");
        Type("wait 0.02");
        var swing = Find<EnemyBasicSwing>("Weapon");
        swing.Swing();
        Type("move 23.5 0");
        Type("wait 0.02");
        swing.Swing();
        Assert.Equal(9f, Health);
    }

    [Fact]
    public void RammingEnemyHitsOncePerCooldownAndBouncesOff()
    {
        Type("move 0 20");
        Type("wait 1.2");
        Assert.Contains("[audio] play MetalBonk", Log);
        Assert.True(Find<Rigidbody2D>("RammingEnemy").velocity.y > 0f);

        var body = Find<Rigidbody2D>("RammingEnemy");
        // With the rammer frozen and the player moved onto it, the two stay in contact for 1.5 s,
        // yet the cooldown lets through only 1 or 2 health of damage.
        body.constraints = RigidbodyConstraints2D.FreezePosition;
        Type("move " + body.transform.position.x + " " + body.transform.position.y);
        Type("wait 0.02");
        float health = Health;
        Type("wait 1.5");
        Assert.InRange(health - Health, 1f, 2f);
    }

    [Fact]
    public void RammingEnemyPushesOffEnemiesAndStunClearsItsMomentum()
    {
        Type("move 0 20");
        Type("wait 0.5");
        var rammer = GameObject.Find("RammingEnemy");
        // An Enemy-tagged collider 0.8 units to its right drives the rammer's x velocity to -5
        // within a frame; the stun then zeroes its speed within 0.5 s.
        var other = new GameObject("Other") { tag = "Enemy" };
        other.AddComponent<Collider2D>();
        other.transform.position = rammer.transform.position + new Vector3(0.8f, 0f);
        Type("wait 0.02");
        Assert.Equal(-5f, rammer.GetComponent<Rigidbody2D>().velocity.x, 1);
        rammer.GetComponent<EnemyAIAdvancedMoon>().Stun(1f);
        Type("wait 0.5");
        Assert.Equal(0f, rammer.GetComponent<Rigidbody2D>().velocity.magnitude);
    }

    [Fact]
    public void ShooterFacesThePlayerAndFiresLasersThatHurt()
    {
        Type("move -26 0");
        Type("wait 1.5");
        Assert.Contains("[audio] play SatelliteLaser", Log);
        Assert.Equal("ShooterLeft", Find<SpriteRenderer>("ShooterEnemy").sprite.name);
        Assert.Equal(9f, Health);
        // The sprite follows the player's side: (-26, 0) and (-20, 5) give ShooterLeft, while
        // (-15, 0) gives ShooterRight.
        Type("move -20 5");
        Type("wait 0.02");
        Assert.Equal("ShooterLeft", Find<SpriteRenderer>("ShooterEnemy").sprite.name);
        Type("move -15 0");
        Type("wait 0.02");
        Assert.Equal("ShooterRight", Find<SpriteRenderer>("ShooterEnemy").sprite.name);
    }

    [Fact]
    public void ShooterHoldsFireInsideTheSafetyRadiusOrWhileThePlayerIsHidden()
    {
        // First a second at x -22, inside the safety radius, then a second hidden at -26: neither
        // brings a laser.
        Type("move -22 0");
        Type("wait 1");
        Hide();
        Type("move -26 0");
        Type("wait 1");
        Assert.DoesNotContain("SatelliteLaser", Log);
    }

    [Fact]
    public void EnemyHealthScalesByFormCapsHealingAndDies()
    {
        Hide();
        Type("move 20 0");
        Type("wait 0.02");
        Type("wait 0.02");
        // TakeDamage returns true only for the killing hit. The 5 heal is capped at full, so
        // afterwards 2.5 Moon is survived and 0.5 more kills, and the enemy is gone 0.04 s later.
        var health = Find<EnemyHealth>("BasicEnemy");
        Assert.False(health.TakeDamage(2f, Forms.Sun));
        health.HealDamage(5f);
        Assert.False(health.TakeDamage(2.5f, Forms.Moon));
        Assert.True(health.TakeDamage(0.5f, Forms.Moon));
        Type("wait 0.04");
        Assert.Null(GameObject.Find("BasicEnemy"));
        Assert.Contains("[audio] play EnemyDeath", Log);
    }

    [Fact]
    public void EyeTurnsItsUpAxisToThePlayer()
    {
        Hide();
        Type("move 20 0");
        Type("wait 0.04");
        // Transform.up is the rotation times (0, 1), so it must match, to 3 decimals, the unit
        // vector from the Eye to the player at (20, 0).
        Vector3 up = GameObject.Find("Eye").transform.up;
        Vector3 toPlayer = (new Vector3(20f, 0f) - GameObject.Find("Eye").transform.position).normalized;
        Assert.Equal(toPlayer.x, up.x, 3);
        Assert.Equal(toPlayer.y, up.y, 3);
    }
}
