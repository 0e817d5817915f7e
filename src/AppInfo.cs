using UnityEngine;

/// <summary>
/// Application state shared by the windows.
/// </summary>
public class AppInfo : MonoBehaviour
{
    public static AppInfo Instance;

    public bool Pause;

    private void Awake()
    {
        Instance = this;
    }
}
