// Runs the player's host on a fresh data folder for each test, one test at a time (the engine is one per process).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GamePlayer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh data folder and log; Dispose resets the engine and deletes the folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly GameHost Host;
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        // Hooked before the host starts, so no line is missed; Errors filters this log.
        EngineHost.Log = Log.Add;
        EngineHost.Seed(1);   // the same Random draws each run (burger level 1's coins varied with them)
        // A GUID in the name, so no two runs share a folder.
        Host = new GameHost(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
    }

    protected int Scene => SceneManager.GetActiveScene().buildIndex;

    protected string Run(string command) => Host.Execute(command);

    /// <summary>
    /// The cast throws if the target's value is not a T.
    /// </summary>
    protected T Show<T>(string target) => (T)Host.Show(target);

    // A command run with no internet (GAME_OFFLINE=1), then back online.
    protected string RunOffline(string command)
    {
        // Cleared in finally, so a failed command cannot leave later tests offline.
        Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
        try { return Run(command); }
        finally { Environment.SetEnvironmentVariable("GAME_OFFLINE", null); }
    }

    // A later start past the terms, with `levels` reached: the game opens the map (set a class's own keys before).
    protected void StartAtMap(int levels = 1)
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", levels);
        // The current version here skips the thanks popup; PopupTests sets "0" to show it.
        PlayerPrefs.SetString("ThanksVersion", Application.version);
        Host.Start();
        // 6 seconds for the map to load before the scene is checked.
        Host.Wait(6);
        Assert.Equal(2, Scene);
    }

    // A start before any level is won, past the terms and the kitchen's tutorial: burger level 1 opens.
    protected void StartAtLevel1()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("TutorialHC", 1);
        Host.Start();
        Host.Wait(5);
        Assert.Equal(3, Scene);
    }

    // From the map: the level's button, then Play on its screen.
    protected void PlayLevel(int level)
    {
        Run("tap DragSelectLevel@Level" + level + ".ClickButton");
        Host.Wait(1);
        Run("tap LevelScreen.ClickButton");
    }

    // The errors a run logged: script exceptions and the player's own error lines.
    protected string[] Errors => Log.Where(l => l.StartsWith("Exception") || l.StartsWith("error")).ToArray();

    public void Dispose()
    {
        // Reset first, then the log goes back to the console, and the data folder is deleted with
        // everything in it.
        EngineHost.Reset();
        EngineHost.Log = Console.WriteLine;
        Directory.Delete(Host.DataPath, true);
    }
}
