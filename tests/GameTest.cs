using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the example's scene 0, with the game's output captured.</summary>
public abstract class GameTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(0);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => output.ToString();
    protected int Count(string text) => Log.Split(text).Length - 1;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>Types one line of the example's input.</summary>
    protected static void Type(string line) => Assert.Equal("", Program.Command(line.Split(' ')));

    protected void StartLevel()
    {
        Type("click StartGame");
        Type("wait 0.02");
        Assert.Equal(1, Scene);
    }

    /// <summary>A projectile's prefab instantiated as its script's owner would: a sun ray facing its target, a homing shot.</summary>
    protected static GameObject Shoot<T>(string name, string tag, float x, float y, float angle = 0f) where T : MonoBehaviour, new()
    {
        return UnityEngine.Object.Instantiate(Scenes.Projectile<T>(name, tag, 0.5f), new Vector3(x, y), Quaternion.Euler(0f, 0f, angle));
    }

    protected static GameObject SunRay(float x, float y, float angle) => Shoot<SunRay>("SunRay", "PlayerAddtl", x, y, angle);

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static float Health => Find<Slider>("HealthBar").value;

    /// <summary>Turns off the player's visibility in FormManager, so enemies do not see it.</summary>
    protected static void Hide() => Engine.Set(Find<FormManager>("Player"), "isVisible", false);
}
