/*
 * Base of every test class. xUnit makes a new instance for each test, so the constructor rebuilds
 * the arena each time. Parallel runs are off because the stub engine keeps its objects and
 * preferences in static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the arena with the example's builder and plays it with the example's commands.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        Arena.Build();
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static string Output(params string[] commands)
    {
        // Console output, such as the stubs' sound lines, is captured only while these commands
        // run.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        Play(commands);
        Console.SetOut(console);
        return output.ToString();
    }

    protected static CharStat Fighter(string name) => GameObject.Find(name).GetComponent<CharStat>();
    protected static BallStat Ball => UnityEngine.Object.FindObjectOfType<BallStat>();
    protected static string Caption => GameMenu.Instance.linkEndPanel.activeSelf ? GameMenu.Instance.linkTextCaption.text : "";
}
