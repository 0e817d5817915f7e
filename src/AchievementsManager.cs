using UnityEngine;

/// <summary>
/// Progress of each achievement, saved in PlayerPrefs; reaching the goal unlocks it.
/// </summary>
public static class AchievementsManager
{
    public static readonly string[] names = { "Junior", "Professional", "Star", "Champion" };
    public static readonly int[] goals = { 1, 5, 10, 25 };

    public static int GetGoal(string id)
    {
        return goals[System.Array.IndexOf(names, id)];
    }

    public static int GetProgress(string id)
    {
        return PlayerPrefs.GetInt("Achievement" + id);
    }

    public static bool IsUnlocked(string id)
    {
        return GetProgress(id) >= GetGoal(id);
    }

    /// <summary>
    /// Progress stops at the goal.
    /// </summary>
    public static void AddProgress(string id, int amount)
    {
        PlayerPrefs.SetInt("Achievement" + id, Mathf.Min(GetProgress(id) + amount, GetGoal(id)));
    }
}
