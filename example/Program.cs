using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as Unity would: it registers the scene builders, loads MainMenuScene, and turns
/// each typed line into the player's touches, running one frame after it.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenuScene");
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "click": Engine.Click(Target(words[1])); break;
                case "drag": Engine.Drag(Find(words[1]), Point(words, 2)); break;
                case "down": Engine.MouseDown(Point(words, 1)); break;
                case "up": Engine.MouseUp(Point(words, 1)); break;
                case "send": Find(words[1]).SendMessage(words[2]); break;
                case "wait": Engine.Wait(float.Parse(words[1])); break;
                case "load": SceneManager.LoadScene(words[1]); break;
                case "show": Console.Write(Engine.Describe()); break;
                default: throw new FormatException("unknown command");
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("Can't read '" + line + "': " + e.Message);
            return;
        }
        Engine.Step();
    }

    static Vector2 Point(string[] words, int at) => new Vector2(float.Parse(words[at]), float.Parse(words[at + 1]));

    static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>The active object of that name, or the active GameButton with that ID.</summary>
    static GameObject Target(string name) =>
        Engine.Find(name) ?? Engine.Objects().FirstOrDefault(g => g.GetComponent<GameButton>()?.ID == name) ?? Find(name);
}
