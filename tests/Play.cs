// Test helper: starts a scene through the example's builders on a fresh world and a fresh
// GameManager, runs the example's commands and keeps what the game printed.
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Host.Out = output;
        Game.Setup();
    }

    protected void Start(int scene) => Game.Start(scene);

    // Runs the commands; returns what the game printed since the last Run.
    protected string Run(params string[] commands)
    {
        foreach (var c in commands) Game.Run(c);
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static GameObject Obj(string path) => Host.FindAny(path);
}
