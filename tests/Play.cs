using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and commands, as a player would, and reads what
/// the player gets: what is printed and the scene's objects. Saved records start empty.
/// </summary>
public abstract class Play : IDisposable
{
    // Taps on the gauge, as waits after the stage starts: a win lands in the safe zone past the
    // clock item, a boss shot reaches the boss, a low shot hits the guy.
    protected static readonly string[] Win = { "wait 2.3", "tap", "wait 0.15", "tap" };
    protected static readonly string[] BossShot = { "wait 2.25", "tap", "wait 0.05", "tap" };
    protected static readonly string[] LowShot = { "wait 2.05", "tap", "wait 0.1", "tap" };

    readonly TextWriter _console = Console.Out;
    readonly StringWriter _output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(_output);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
    }

    // Starts the game on the menu and runs the commands; returns what they printed.
    protected string Begin(params string[] commands)
    {
        int from = _output.GetStringBuilder().Length;
        Program.Start();
        Run(commands);
        return _output.ToString().Substring(from);
    }

    protected string Run(params string[] commands)
    {
        int from = _output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return _output.ToString().Substring(from);
    }

    protected string Printed
    {
        get { return _output.ToString(); }
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
