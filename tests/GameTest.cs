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

public abstract class GameTest : IDisposable
{
    protected readonly GameHost Host;
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        EngineHost.Log = Log.Add;
        Host = new GameHost(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
    }

    protected int Scene => SceneManager.GetActiveScene().buildIndex;

    protected string Run(string command) => Host.Execute(command);

    protected T Show<T>(string target) => (T)Host.Show(target);

    // The errors a run logged: script exceptions and the player's own error lines.
    protected string[] Errors => Log.Where(l => l.StartsWith("Exception") || l.StartsWith("error")).ToArray();

    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.Log = Console.WriteLine;
        Directory.Delete(Host.DataPath, true);
    }
}
