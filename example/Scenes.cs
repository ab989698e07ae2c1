using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes in build order, built in code as the scene files would hold them:
/// objects, components, serialized fields, tags, colliders and prefabs. Art and audio are blank
/// placeholders.
/// </summary>
public static class Scenes
{
    // AudioManager reads sounds[0] as ThemeIntro and BossHealth reads sounds[28] as BossDeath.
    private static readonly string[] SoundNames =
    {
        "ThemeIntro", "ThemeLoop", "GameMusic", "BossMusic", "BossMusic2", "LossMusic", "WinMusic",
        "MenuClick", "PlayerDeath", "EnemyDeath", "EnemyBasicSwing", "MetalBonk", "SatelliteLaser",
        "MoonConnectMetallic", "SunConnect", "CometProjectile", "HomingProjectile", "Jupiter",
        "JupiterExplosion", "BossSmash", "BossSlash",
    };

    public static void Register()
    {
        Engine.Scenes.Add(MainMenuScene);
        Engine.Scenes.Add(LevelScene);
        Engine.Scenes.Add(() => Add<WinScreen>(Make("WinScreen", 0, 0)));
        Engine.Scenes.Add(() => Add<LoseScreen>(Make("LoseScreen", 0, 0)));
    }

    private static void MainMenuScene()
    {
        var sounds = new Sound[29];
        for (int i = 0; i < sounds.Length; i++)
        {
            string name = i < SoundNames.Length ? SoundNames[i] : i == 28 ? "BossDeath" : "";
            // Slots that no script names stay silent.
            var clip = name == "" ? null : new AudioClip { name = name, length = name == "ThemeIntro" ? 4f : name == "BossDeath" ? 2f : 1f };
            sounds[i] = new Sound { name = name, clip = clip, volume = 1f, pitch = 1f, loop = name.Contains("Music") || name == "ThemeLoop" };
        }
        Add<AudioManager>(Make("AudioManager", 0, 0), "sounds", sounds);
        var menu = Make("Menu", 0, 0);
        Add<MainMenu>(menu, "mainScreen", Make("MainScreen", 0, 0, menu.transform), "creditsScreen", Make("CreditsScreen", 0, 0, menu.transform));
    }

    private static void LevelScene()
    {
        Add<Camera>(Make("Main Camera", 0, 0, null, "MainCamera")).transform.position = new Vector3(0f, 0f, -10f);
        var player = Make("Player", 0, 0, null, "Player");
        Add<Rigidbody2D>(player);
        Circle(player, 0.5f);
        Add<PlayerHealth>(player, "healthBar", Add<Slider>(Make("HealthBar", 0, 0)), "maxHealth", 10f);
        Add<FormManager>(player);
        var forwardPoint = Make("ForwardPoint", 0, 0, player.transform);
        Add<RotateForwardPoint>(forwardPoint);
        var swingArea = Make("SwingArea", 0, 1, forwardPoint.transform, "PlayerAddtl");
        Circle(swingArea, 1.5f, true);
        Add<PlayerSwing>(swingArea, "circlePoint", Make("CirclePoint", 0, 1, swingArea.transform).transform, "circleRadius", 1.5f);
        Add<GameEndManager>(Make("GameEndManager", 0, 0));

        Room("BasicRoom", 20, 0, 5, BasicEnemy(24, 0));
        var rammer = Enemy("RammingEnemy", 0, 24, Forms.Sun);
        Add<Rigidbody2D>(rammer);
        Add<EnemyAIAdvancedMoon>(rammer, "accelerationValue", 6f);
        Room("RammingRoom", 0, 20, 5, rammer);
        Room("ShooterRoom", -20, 0, 8, Shooter(-20, 0));
        Room("BossRoom", 0, -30, 8, Boss(0, -34));
    }

    private static GameObject Enemy(string name, float x, float y, Forms weakness)
    {
        var enemy = Make(name, x, y, null, "Enemy");
        // Enemies sleep until their room wakes them.
        enemy.SetActive(false);
        Circle(enemy, 0.5f);
        Add<EnemyHealth>(enemy, "maxHealth", 3f, "weakness", weakness, "resistance", weakness == Forms.Sun ? Forms.Moon : Forms.Sun, "resistanceMultiplier", 0.5f);
        return enemy;
    }

    private static GameObject BasicEnemy(float x, float y)
    {
        var enemy = Enemy("BasicEnemy", x, y, Forms.Moon);
        Add<Rigidbody2D>(enemy);
        Add<NavMeshAgent>(enemy, "speed", 3f, "stoppingDistance", 0.9f);
        var weapon = Make("Weapon", x, y, enemy.transform);
        // Triggers no larger than their body, so a projectile meets the body with them.
        Circle(weapon, 0.5f, true);
        Add<EnemyBasicSwing>(weapon);
        var animator = Add<Animator>(weapon);
        Engine.AddAnimationEvent(animator, "Swing", "Swing", 0.3f);
        Add<EnemyAIBasic>(enemy, "anim", animator);
        Add<EyeFollow>(Make("Eye", x, y + 0.2f, enemy.transform));
        return enemy;
    }

    private static GameObject Shooter(float x, float y)
    {
        var shooter = Enemy("ShooterEnemy", x, y, Forms.Moon);
        Add<SpriteRenderer>(shooter);
        var laser = Projectile<Laser>("Laser", "Untagged", 0.2f);
        Add<EnemyAIAdvancedSun>(shooter, "bulletPrefab", laser, "safetyRadius", 3f,
            "leftFacing", new Sprite { name = "ShooterLeft" }, "rightFacing", new Sprite { name = "ShooterRight" },
            "leftSpawnPoint", Make("LeftSpawnPoint", x - 0.8f, y, shooter.transform).transform,
            "rightSpawnPoint", Make("RightSpawnPoint", x + 0.8f, y, shooter.transform).transform,
            "circleCenter", Make("CircleCenter", x, y, shooter.transform).transform);
        return shooter;
    }

    private static GameObject Boss(float x, float y)
    {
        var boss = Make("Boss", x, y, null, "Boss");
        boss.SetActive(false);
        Add<Rigidbody2D>(boss, "constraints", RigidbodyConstraints2D.FreezeAll);
        Circle(boss, 1.5f);
        Engine.AddAnimationEvent(Add<Animator>(boss), "Transition", "ReactivateEye", 1f);

        var eyeball = Make("Eyeball", x, y + 0.5f, boss.transform);
        Add<BossEyeFollow>(eyeball, "pupil", Make("Pupil", x, y + 0.5f, eyeball.transform).transform, "eyeball", eyeball.transform, "eyeRadius", 0.5f);
        // The boss's other parts pass boss projectiles through, as the projectiles themselves do.
        var moonArea = Make("MoonArea", x, y, boss.transform, "BossProjectile");
        Circle(moonArea, 1.5f, true);
        var helper = Add<BossMoonHelper>(moonArea);
        var weapon = Make("Weapon", x, y, boss.transform, "BossProjectile");
        Circle(weapon, 1.5f, true);
        var weaponAnimator = Add<Animator>(weapon);
        Engine.AddAnimationEvent(weaponAnimator, "Slash", "Slash", 0.4f);
        Engine.AddAnimationEvent(weaponAnimator, "Slam", "Smash", 0.6f);
        var spawnPoints = new GameObject("SpawnPoints");
        var bossAI = Add<BossAI>(boss,
            "homingPrefab", Projectile<Homing>("HomingProjectile", "BossProjectile", 0.3f),
            "spawnPoints", new[] { Point(4, 0, spawnPoints), Point(-4, 0, spawnPoints), Point(0, 4, spawnPoints), Point(0, -4, spawnPoints) },
            "cometPrefab", Projectile<Comet>("Comet", "BossProjectile", 0.3f),
            "jupiterPrefab", Projectile<Jupiter>("Jupiter", "BossProjectile", 0.8f, "jupiterBitPrefab", Projectile<JupiterBit>("JupiterBit", "BossProjectile", 0.2f)),
            "eyeball", eyeball, "weaponAnimator", weaponAnimator, "attackRange", 1.9f,
            "projectileSpawnPoint", Make("ProjectileSpawnPoint", x, y + 2f, boss.transform).transform,
            "spawnPointContainer", spawnPoints, "MoonRenderer", Add<SpriteRenderer>(moonArea));
        Add<BossWeapon>(weapon, "helper", helper, "bossAI", bossAI, "rotationPoint", weapon.transform,
            "spawnPointOne", Point(x - 1, y + 1.5f, weapon), "spawnPointTwo", Point(x, y + 1.5f, weapon), "spawnPointThree", Point(x + 1, y + 1.5f, weapon),
            "prefabOne", Projectile<MoonSplitProjectile>("MoonSplitLeft", "BossProjectile", 0.3f),
            "prefabTwo", Projectile<MoonSplitProjectile>("MoonSplitMiddle", "BossProjectile", 0.3f),
            "prefabThree", Projectile<MoonSplitProjectile>("MoonSplitRight", "BossProjectile", 0.3f));
        Add<BossHealth>(boss, "phaseOneWeakness", Forms.Moon, "phaseOneResistance", Forms.Sun, "phaseTwoWeakness", Forms.Sun, "phaseTwoResistance", Forms.Moon);
        return boss;
    }

    private static void Room(string name, float x, float y, float radius, GameObject enemy)
    {
        var room = Make(name, x, y);
        Circle(room, radius, true);
        Add<Room>(room, "enemiesInRoom", new[] { enemy });
    }

    /// <summary>A projectile's prefab: tagged, with a body, a trigger circle and its script.</summary>
    public static GameObject Projectile<T>(string name, string tag, float radius, params object[] fields) where T : MonoBehaviour, new()
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        Add<Rigidbody2D>(prefab);
        Circle(prefab, radius, true);
        Add<T>(prefab, fields);
        return prefab;
    }

    private static Transform Point(float x, float y, GameObject parent) => Make("Point", x, y, parent.transform).transform;

    private static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y);
        return o;
    }

    private static Collider2D Circle(GameObject o, float radius, bool trigger = false) => Add<Collider2D>(o, "radius", radius, "isTrigger", trigger);

    private static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        var component = o.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            Engine.Set(component, (string)fields[i], fields[i + 1]);
        return component;
    }
}
