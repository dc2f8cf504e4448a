using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Each test starts the program as the host does, in a data folder of its own, and plays typed
/// commands; what the game logs is kept in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(Output);
    }

    /// <summary>
    /// A new player's start; with setup, the player's saved data is changed first and the program
    /// started again on it.
    /// </summary>
    protected void Boot(Action setup = null)
    {
        Restart();
        if (setup != null)
        {
            setup();
            UserPrefs.Save();
            Output.GetStringBuilder().Clear();
            Restart();
        }
    }

    /// <summary>
    /// Quits and starts the program again on the same data, saving nothing on the way.
    /// </summary>
    protected void Restart()
    {
        HostGame.Boot(dataPath);
    }

    /// <summary>
    /// A player past the tutorial, in the level of the first serial hunt, after Begin.
    /// </summary>
    protected void StartHunt(Action setup = null)
    {
        Boot(() =>
        {
            UserPrefs.isTutorialCompleted = true;
            if (setup != null)
            {
                setup();
            }
        });
        Run("tap serialHuntBtn", "wait 1.3", "tap beginBtn");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            HostGame.Execute(command);
        }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Label(string name)
    {
        return Find(name).GetComponent<tk2dTextMesh>().text;
    }

    protected static GameManager.GameState State
    {
        get { return GameManager.Instance.GetCurrentGameState(); }
    }

    public void Dispose()
    {
        Console.SetOut(console);
        InAppBilling.AnswerPaidForTest(false);
        try
        {
            Directory.Delete(dataPath, true);
        }
        catch (IOException)
        {
        }
    }
}
