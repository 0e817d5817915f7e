/*
 * Ends a round: OnEnd adds the score to Users, adds experience to the stored total and shows the
 * panel. Replay hides the panel and raises OnReplaySuccess for its listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using Multiplayer;

/// <summary>
/// The end-of-round menu: a win or loss caption, the score and experience, and Replay.
/// </summary>
public class GameMenu : MonoBehaviour
{
    public static GameMenu Instance;

    public event System.Action OnReplaySuccess;

    public GameObject linkEndPanel;
    public Text linkTextCaption;
    public Text linkTextExperience;

    private void Awake()
    {
        Instance = this;
    }

    public void OnEnd(bool isTeamWin, int Newscore, int addExp)
    {
        Users.ScoreRealUser += Newscore;
        // Experience accumulates in PlayerPrefs across rounds.
        PlayerPrefs.SetInt("Experience", PlayerPrefs.GetInt("Experience") + addExp);

        linkTextCaption.text = XLocalization.Get(isTeamWin ? "Victory" : "Defeat");
        // Shows the new total, not the amount just gained: a stored 40 plus 10 prints "Experience
        // 50".
        linkTextExperience.text = XLocalization.Get("Experience") + " " + PlayerPrefs.GetInt("Experience");
        linkEndPanel.SetActive(true);
    }

    public void Replay()
    {
        linkEndPanel.SetActive(false);
        // With no listeners the event is null, so it is raised only when set.
        if (OnReplaySuccess != null)
        {
            OnReplaySuccess();
        }
    }
}
