/*
 * Drives the game from standard input. Main builds the arena, prints the first screen, then for
 * each line calls Run and prints again until input ends. Run turns a command into input state or a
 * direct change and advances the game through Frame, which steps the host by the fixed Step and
 * adds it to the printed clock. PrintScreen reads the state back by searching for objects: every
 * text, the canvases in sorting order, each fighter's stats and the ball.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

/// <summary>
/// The start: builds the arena, then reads commands, one a line, plays them as touches and key
/// presses, and prints the screen after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Fixed frame time: 0.02 s, or 50 frames per simulated second.
    /// </summary>
    public const float Step = 0.02f;
    /// <summary>
    /// Sum of all stepped frames, shown at the top of each screen; Main resets it to 0.
    /// </summary>
    static float time;

    public static void Main()
    {
        Arena.Build();
        time = 0;
        PrintScreen();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Input read from a file or pipe is echoed, so the output reads as a transcript.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Run(line);
            PrintScreen();
        }
    }

    /// <summary>
    /// wait S, axis NAME VALUE, press NAME, key NAME, click CLASS METHOD, move NAME X Y Z; every
    /// command but wait is one frame, and press two: the button down, then up again.
    /// </summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm. An empty line leaves no word[0]
        // and is reported by the catch.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word[0])
            {
                case "wait":
                    // Frames are rounded from seconds: wait 1 runs 50 frames, and a wait under
                    // 0.01 s runs none. The return skips the common frame below.
                    for (int frames = (int)Math.Round(Number(word[1]) / Step); frames > 0; frames--) Frame();
                    return;
                case "axis":
                    CrossPlatformInputManager.SetAxis(word[1], Number(word[2]));
                    break;
                case "press":
                    CrossPlatformInputManager.SetButtonDown(word[1]);
                    // press spends this frame with the button set down, then the common frame
                    // below.
                    Frame();
                    break;
                case "key":
                    // Key names must match a KeyCode member exactly; an unknown name throws and is
                    // reported.
                    Input.PressKey(Enum.Parse<KeyCode>(word[1]));
                    break;
                case "click":
                    // The type is looked up by full name in the game's assembly. An unknown type
                    // or method name gives null, which fails when used and is reported. Only
                    // parameterless public methods can be clicked; instance methods run on the
                    // first object of that type found.
                    var type = typeof(GameController).Assembly.GetType(word[1]);
                    var method = type.GetMethod(word[2]);
                    method.Invoke(method.IsStatic ? null : Object.FindObjectOfType(type), null);
                    break;
                case "move":
                    // Sets the world position of the first object found with that name.
                    GameObject.Find(word[1]).transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
            Frame();
        }
        catch (Exception e)
        {
            // Invoke wraps an exception thrown inside the clicked method, so the inner message is
            // shown when there is one.
            Console.WriteLine("Cannot run \"" + line + "\": " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same in every locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Frame()
    {
        Host.Frame(Step);
        time += Step;
    }

    static void PrintScreen()
    {
        Console.WriteLine($"-- {time:0.00} s");
        foreach (var text in Object.FindObjectsOfType<Text>())
        {
            var note = text.GetComponent<UINotification>();
            // Trailing whitespace is trimmed and inner line breaks become "; ", so each text
            // prints on one line. Notifications also show their place and size.
            Console.WriteLine($"  {text.gameObject.name}: \"{text.text.TrimEnd().Replace("\n", "; ")}\"" + (note ? $" at {note.transform.position} size {note.parameters.size}" : ""));
        }
        // Sorted by sortingOrder, which UIManager.SetToFront numbers from 1 upward, so the front
        // window prints last.
        var windows = Object.FindObjectsOfType<Canvas>().OrderBy(c => c.sortingOrder).Select(c => c.gameObject.name);
        Console.WriteLine($"  windows (front last): {string.Join(", ", windows)}; pause {AppInfo.Instance.Pause}");
        var camera = Object.FindObjectOfType<Camera>().transform.position;
        foreach (var stat in Object.FindObjectsOfType<CharStat>())
        {
            var anim = stat.GetComponent<Animator>();
            var ui = stat.GetComponentInChildren<CharUI>();
            // Death is checked first; a live fighter whose Animator is disabled counts as knocked
            // out.
            var state = stat.deadCheck ? "dead" : anim.enabled ? "standing" : "knocked out";
            // Joins the material names of every renderer under the fighter, e.g. its colour
            // followed by its helmet.
            var looks = string.Join(" + ", stat.GetComponentsInChildren<Renderer>().Select(r => r.material?.name ?? "none"));
            // The bar faces the camera when its forward lies within 0.01 of the unit direction to
            // the camera.
            var facing = Vector3.Distance(ui.transform.forward, (camera - ui.transform.position).normalized) < 0.01f;
            Console.WriteLine($"  {stat.gameObject.name} {stat.transform.position} {state}, stamina {stat.staminaCurrent:0.#}/{stat.staminaMax}, HP {stat.curHP:0.#}/{stat.maxHP}, "
                + $"bars {ui.linkStaminaBar.fillAmount:0.00}/{ui.linkHPBar.fillAmount:0.00}, Forward {anim.GetFloat("Forward"):0.00} Turn {anim.GetFloat("Turn"):0.00}, "
                + $"looks {looks}, bar {(facing ? "faces" : "turned from")} the camera");
        }
        var ball = Object.FindObjectOfType<BallStat>();
        Console.WriteLine($"  Ball {ball.transform.position}, held by {(ball.grappler ? ball.grappler.name : "nobody")}");
    }
}
