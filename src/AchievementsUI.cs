/*
 * Builds one line per achievement from AchievementsManager, then shows the window and raises it
 * through UIManager. With goal 1 and progress 1, the line reads "Junior 1/1 unlocked".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The profile window with each achievement's progress, goal and state.
/// </summary>
public class AchievementsUI : MonoBehaviour
{
    public static AchievementsUI Instance;

    public Canvas linkProfileWindow;
    public Text linkTextAchievements;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowProfileWindow()
    {
        string list = "";
        foreach (string id in AchievementsManager.names)
        {
            list += id + " " + AchievementsManager.GetProgress(id) + "/" + AchievementsManager.GetGoal(id)
                + (AchievementsManager.IsUnlocked(id) ? " " + XLocalization.Get("unlocked") : "") + "\n";
        }
        linkTextAchievements.text = list;
        linkProfileWindow.gameObject.SetActive(true);
        // Raising it renumbers every stacked canvas, so this window sorts last.
        UIManager.SetToFront(linkProfileWindow);
    }
}
