using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no saved prefs and plays the example's commands.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        // Lets a scene that the last test left loading (loading goes on to nextcar) settle first.
        PlayerLoop.Run(0.1f);
        PlayerPrefs.DeleteAll();
    }

    /// <summary>Starts in the scene, runs the commands, and returns what was printed since the call.</summary>
    protected string Play(string scene, params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        Commands.Start(scene);
        Run(commands);
        return output.ToString().Substring(from);
    }

    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            Commands.Run(command);
        return output.ToString().Substring(from);
    }

    protected static T Get<T>(string name) where T : Component => Scenes.Get(name).GetComponent<T>();

    protected static bool Active(string name) => Scenes.Get(name).GetComponentsInChildren<Transform>().Length > 0;
}
