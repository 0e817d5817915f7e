// Stand-in of Unity's Standard Assets cross-platform input: virtual axes and buttons that the
// on-screen controls (here the host) set and the game reads.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    internal static readonly HashSet<string> buttonsDown = new HashSet<string>();

    public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
    public static bool GetButtonDown(string name) => buttonsDown.Contains(name);

    public static void SetAxis(string name, float value) => axes[name] = value;
    public static void SetButtonDown(string name) => buttonsDown.Add(name);
}
