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

    /// <summary>The road from red's base to blue's: five legs an infantry walks in a round each.</summary>
    static readonly string[] road = { "3 13", "9 11", "13 11", "15 17", "19 17", "25 15" };

    /// <summary>
    /// Red trains an infantry and walks it along the road, ending the fifth round's leg on
    /// `last`; blue does `blue` in its first turn and otherwise only ends its turns.
    /// </summary>
    protected void RedMarches(string last, params string[] blue)
    {
        Type("click 3 13", "press I");
        for (int leg = 1; leg <= 5; leg++)
        {
            Type("click " + road[leg - 1], "press move", "click " + (leg == 5 ? last : road[leg]), "wait 2");
            if (leg == 5) return;
            Type("press end");
            if (leg == 1) Type(blue);
            Type("press end");
        }
    }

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
