using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene is one for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host as the program does and types commands into it.</summary>
public abstract class Play : IDisposable
{
    readonly StringWriter screen = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(screen);
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Types the commands and returns what the host printed meanwhile.</summary>
    protected string Type(params string[] commands)
    {
        int from = screen.GetStringBuilder().Length;
        foreach (string command in commands)
            Host.Command(command);
        return screen.ToString().Substring(from);
    }

    protected string Printed { get { return screen.ToString(); } }

    protected static GameManage Game { get { return GameObject.Find("GameController").GetComponent<GameManage>(); } }

    protected static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static GameObject UnitAt(int i, int j)
    {
        return GameObject.FindGameObjectsWithTag("Player").Single(u => (int)u.transform.position.x / 2 == i && (int)u.transform.position.z / 2 == j);
    }

    protected static Unit Stats(int i, int j)
    {
        return UnitAt(i, j).GetComponent<UnitControl>().Un;
    }
}
