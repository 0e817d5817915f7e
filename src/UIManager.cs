using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of open windows' canvases; the last one is the top window.
/// </summary>
public static class UIManager
{
    static readonly List<Canvas> windows = new List<Canvas>();

    public static void SetToFront(Canvas canvas)
    {
        windows.Remove(canvas);
        windows.Add(canvas);
        for (int i = 0; i < windows.Count; i++)
        {
            windows[i].sortingOrder = i + 1;
        }
    }

    public static bool isTopWindow(Canvas canvas)
    {
        return windows.Count > 0 && windows[windows.Count - 1] == canvas;
    }

    /// <summary>
    /// A canvas that is not in the stack is left as it is.
    /// </summary>
    public static void Remove(Canvas canvas)
    {
        windows.Remove(canvas);
    }
}
