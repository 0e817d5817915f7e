using System.Collections.Generic;

/// <summary>
/// Captions in the current language; English captions are the keys, and a key with no entry comes
/// back as it is.
/// </summary>
public static class XLocalization
{
    public static string language = "English";

    static readonly Dictionary<string, string> german = new Dictionary<string, string>
    {
        { "Go", "Los" },
        { "Victory", "Sieg" },
        { "Defeat", "Niederlage" },
        { "Experience", "Erfahrung" },
        { "Your score", "Dein Punktestand" },
        { "My score in this game", "Mein Punktestand in diesem Spiel" },
        { "unlocked", "freigeschaltet" },
    };

    public static string Get(string key)
    {
        string caption;
        if (language == "German" && german.TryGetValue(key, out caption))
        {
            return caption;
        }
        return key;
    }
}
