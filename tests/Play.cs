using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scene and the player loop are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scene with the example's taps and waits, and keeps what the stand-ins print.
public static class Play
{
    static StringWriter output = new StringWriter();

    public static void Start()
    {
        Console.SetOut(output);
        Host.Start();
    }

    // What was printed since the last call.
    public static string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static GameManager Game
    {
        get { return GameManager.Instance; }
    }

    public static string State
    {
        get { return Host.OpenPanel().name; }
    }

    public static T Panel<T>()
    {
        return Host.OpenPanel().GetComponent<T>();
    }

    public static bool CanTap(string name)
    {
        return Host.Tappable().Exists(go => go.name == name);
    }

    // Runs frames until the condition holds, for a minute of game time at most.
    public static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 1800 && !condition(); i++) Host.Wait(Host.FrameTime);
        Assert.True(condition());
    }

    // From the main menu through mode selection and the calendar into career play.
    public static GameplayCareerMode Career()
    {
        Host.Tap("play");
        Host.Tap("career");
        Host.Tap(Game.CurrentDayIndex.ToString());
        return Panel<GameplayCareerMode>();
    }

    // The item ids of the open order, as its slots show them.
    public static List<string> Order(GameplayCareerMode play)
    {
        List<string> order = new List<string>();
        foreach (GameObject set in play.iceCreamSets)
        {
            if (!set.activeSelf) continue;
            Transform slots = set.transform.Find("icecream");
            for (int i = 0; i < slots.childCount; i++) order.Add(slots.GetChild(i).name);
        }
        return order;
    }

    public static void Serve(GameplayCareerMode play)
    {
        foreach (string id in Order(play)) Assert.True(Host.Tap(id));
    }
}
