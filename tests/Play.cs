using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's commands, as a player types them.</summary>
static class Play
{
    static Play() => Scenes.Register();

    /// <summary>Runs the lines, a frame after each, and returns what they printed.</summary>
    public static string Run(params string[] lines) => Capture(() =>
    {
        foreach (var line in lines) Program.Run(line);
    });

    public static string Capture(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>A scene with little in it, for trying one component.</summary>
    public static void Blank() => Run("load TestAnimation");

    public static GameObject Find(string name) => Engine.Find(name);

    public static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    public static Vector3 Position(GameObject go) => go.transform.localPosition;

    /// <summary>Both scenes' toggle: the first click hides the shown wardrobe at x -543, the second brings it back to -325.</summary>
    public static void ToggleWardrobeTwice(GameObject wardrobe)
    {
        Run("click Button_ToggleWardrobe", "wait 0.6");
        Assert.Equal(-543, Position(wardrobe).x);
        Run("click Button_ToggleWardrobe", "wait 0.6");
        Assert.Equal(-325, Position(wardrobe).x);
    }
}
