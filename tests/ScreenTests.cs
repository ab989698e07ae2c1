/*
 * Walks the menus and end screens: switching screens, starting and exiting, the menu music, the
 * lose and win scenes with their music, one AudioManager across reloads and one GameEndManager per
 * level. The scene indices used are 0 for the menu, 1 for the level, 2 for the win and 3 for the
 * lose. One test feeds Program.Main its lines through standard input instead.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void MainMenuSwitchesScreensAndStartsTheGame()
    {
        Type("wait 0.02");
        Assert.NotNull(GameObject.Find("MainScreen"));
        Assert.Null(GameObject.Find("CreditsScreen"));
        // Screen clicks take effect at once, with no wait.
        Type("click ShowCredits");
        Assert.Null(GameObject.Find("MainScreen"));
        Assert.NotNull(GameObject.Find("CreditsScreen"));
        Type("click Back");
        Assert.NotNull(GameObject.Find("MainScreen"));
        Assert.Null(GameObject.Find("CreditsScreen"));
        StartLevel();
        Assert.Contains("[audio] play MenuClick", Log);
        Assert.Contains("[audio] stop ThemeIntro", Log);
        Assert.Contains("[audio] play GameMusic", Log);
    }

    [Fact]
    public void TheStartRunsTypedInputFromTheMenuIntoARoom()
    {
        // Resets again before feeding Program.Main scripted lines. Its log shows the status line
        // at health 10, then at 9 once the player has entered the room.
        Engine.Reset();
        Console.SetIn(new StringReader("click StartGame\nwait 1\nmove 20 0\nwait 3\n"));
        Program.Main();
        Assert.Contains("[audio] play GameMusic", Log);
        Assert.Contains("scene 1, health 10", Log);
        Assert.Contains("scene 1, health 9", Log);
    }

    [Fact]
    public void ExitGameLogsAndQuits()
    {
        Type("click ExitGame");
        Assert.Contains("Exiting Game", Log);
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void MenuMusicLoopsAfterTheIntroOnlyInTheMenu()
    {
        // ThemeLoop follows ThemeIntro between 3.9 and 4.1 s, but only in the menu, as the next
        // test shows.
        Type("wait 3.9");
        Assert.Contains("[audio] play ThemeIntro", Log);
        Assert.DoesNotContain("ThemeLoop", Log);
        Type("wait 0.2");
        Assert.Contains("[audio] play ThemeLoop", Log);
    }

    [Fact]
    public void ThemeLoopDoesNotFollowTheIntroOutsideTheMenu()
    {
        StartLevel();
        Type("wait 5");
        Assert.DoesNotContain("ThemeLoop", Log);
    }

    [Fact]
    public void AudioManagerIsOneAcrossMenuReloadsAndWarnsOfUnknownSounds()
    {
        var first = AudioManager.instance;
        // Renaming the first manager tells it apart after losing and going back to the menu: the
        // same instance remains, and no object named AudioManager is active.
        first.gameObject.name = "KeptAudioManager";
        StartLevel();
        GameEndManager.instance.LoseGame();
        Type("wait 0.02");
        Type("click MainMenu");
        Type("wait 0.04");
        Assert.Equal(0, Scene);
        Assert.Same(first, AudioManager.instance);
        Assert.Null(GameObject.Find("AudioManager"));
        AudioManager.instance.Play("Nothing");
        Assert.Contains("Warning: Sound: Nothingnot found!", Log);
    }

    [Fact]
    public void WinScreenSwitchesMusicAndLeavesForTheMenu()
    {
        StartLevel();
        // Winning loads scene 2; going back to the menu stops WinMusic, and ExitGame still quits
        // from there.
        GameEndManager.instance.WinGame();
        Type("wait 0.02");
        Assert.Equal(2, Scene);
        Assert.Contains("[audio] play WinMusic", Log);
        Type("click MainMenu");
        Type("wait 0.02");
        Assert.Equal(0, Scene);
        Assert.Contains("[audio] stop WinMusic", Log);
        Type("click ExitGame");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void LoseScreenStopsTheGameMusicAndPlaysTheLoss()
    {
        StartLevel();
        GameEndManager.instance.LoseGame();
        Type("wait 0.02");
        Assert.Equal(3, Scene);
        Assert.Contains("[audio] stop GameMusic", Log);
        Assert.Contains("[audio] play LossMusic", Log);
    }

    [Fact]
    public void EachLevelHasOneGameEndManager()
    {
        StartLevel();
        var first = GameEndManager.instance;
        // The second GameEndManager is destroyed within a frame while its GameObject Extra stays.
        // The check uses ==, under which a destroyed object counts as null. A new level then
        // brings a fresh instance.
        var extra = new GameObject("Extra").AddComponent<GameEndManager>();
        Type("wait 0.02");
        Assert.True(extra == null);
        Assert.NotNull(GameObject.Find("Extra"));
        Assert.Same(first, GameEndManager.instance);

        first.LoseGame();
        Type("wait 0.02");
        Type("click MainMenu");
        Type("wait 0.02");
        StartLevel();
        Assert.NotSame(first, GameEndManager.instance);
        Assert.True(GameEndManager.instance != null);
    }
}
