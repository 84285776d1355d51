// Plays the game through the example's scenes and commands, on player prefs of the test's own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // The pieces of level 1, stage 1, in the order of GameController.system: batteries B1 (0,2),
    // B2 (0,0), B3 (1,0); bulbs L1 (1,1) takes 2, L2 (2,2) 2, L3 (2,0) 3, L4 (1,3) 1. Solution:
    // B3-L1, B3-L3, L1-L4 and L3=L2 double; L1-L4 crosses B1-L2.
    public const int B1 = 0, B2 = 1, B3 = 2, L1 = 3, L2 = 4, L3 = 5, L4 = 6;

    public static StringWriter printed;

    // Starts the game anew on these prefs, "key=value" lines.
    public static void Start(params string[] prefs)
    {
        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllLines(PlayerPrefs.path, prefs);
        printed = new StringWriter();
        Console.SetOut(printed);
        Game.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.Equal("", Game.Do(command));
    }

    public static GameObject Find(string name, int n = 1)
    {
        return Game.Find(name, n);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static void Drag(int from, int to)
    {
        Vector2 a = Engine.ScreenPoint(GameController.system[from].gameObject);
        Vector2 b = Engine.ScreenPoint(GameController.system[to].gameObject);
        Do("drag " + a.x + " " + a.y + " " + b.x + " " + b.y);
    }

    public static void Solve()
    {
        Drag(B3, L1);
        Drag(B3, L3);
        Drag(L1, L4);
        Drag(L3, L2);
        Drag(L3, L2);
    }
}
