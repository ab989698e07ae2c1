using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scenes, loads scene 0 and runs the game on typed input, one
/// command a line: "click NAME", "move X Y" or "wait SECONDS".
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            string answer = Command(words);
            if (answer != "")
                Console.WriteLine(answer);
            Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + Health());
        }
    }

    /// <summary>Carries out one command; answers an empty string or what went wrong.</summary>
    public static string Command(string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "click":
                    return Click(words[1]);
                case "move":
                    // The player's movement script is not among the game's sources: placed as the editor would.
                    var player = GameObject.Find("Player");
                    if (player == null)
                        return "no player in this scene";
                    player.transform.position = new Vector3(Number(words[1]), Number(words[2]));
                    return "";
                case "wait":
                    Engine.Run(Number(words[1]));
                    return "";
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
        }
        return "usage: click NAME | move X Y | wait SECONDS";
    }

    /// <summary>Presses a button of the active screen as its OnClick list would: ClickSound, then NAME.</summary>
    private static string Click(string button)
    {
        foreach (var screen in new[] { "Menu", "WinScreen", "LoseScreen" })
        {
            var behaviour = GameObject.Find(screen)?.GetComponent<MonoBehaviour>();
            var method = behaviour?.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null || method.GetParameters().Length > 0)
                continue;
            behaviour.GetType().GetMethod("ClickSound").Invoke(behaviour, null);
            method.Invoke(behaviour, null);
            return "";
        }
        return "no button " + button + " on this screen";
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static string Health()
    {
        var bar = GameObject.Find("HealthBar");
        return bar == null ? "" : ", health " + bar.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture);
    }
}
