/*
 * Runs the round cycle. Update counts down from countdownMax and shows the whole seconds. At zero,
 * GoGame enables the player and AI controllers and shows "Go!" for 1.5 s, then hides the text,
 * which stops further GoGame calls. CharStat.Dead and TouchDownField call EndRound, which halts
 * every fighter and reports the result to GameMenu. A replay from GameMenu reaches RestoreGame,
 * which revives the player and resets positions and the countdown through NewRound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public int fragCounter;

    public bool startGame;

    public AudioClip startGameSound;

    public Text textCountdown;

    public Text textCurrentRound;

    public float countdown;
    public float countdownMax;

    private CharController linkCharControl;
    private ControlAI[] linkControlAI;
    private CharStat[] linkCharStat;

    float miniTimer;

    private void Awake()
    {
        // The references are looked up once, so fighters created later are not included.
        linkCharControl = FindObjectOfType<CharController>();

        linkControlAI = FindObjectsOfType<ControlAI>();

        linkCharStat = FindObjectsOfType<CharStat>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The handler is removed in OnDestroy, so GameMenu keeps no reference to a destroyed
        // controller.
        GameMenu.Instance.OnReplaySuccess += RestoreGame;

        foreach (CharStat _charStat in linkCharStat)
        {
            _charStat.StartPosition();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While countdown is positive the countdown runs. After it ends, GoGame runs only as long
        // as the countdown text is visible.
        if (countdown > 0)
        {
            GameStarter();
        }
        else
        {
            if (textCountdown.gameObject.activeSelf == true)
            {
                GoGame();
            }
        }
    }

    void NewRound()
    {
        foreach (CharStat _charStat in linkCharStat)
        {
            _charStat.StartPosition();
            _charStat.GetComponent<GrappleThrow>().StartReset();
        }
        FindObjectOfType<BallStat>().StartPosition();
        // Resetting the countdown restarts the whole cycle in Update. Zeroing miniTimer lets the
        // start sound play again.
        countdown = countdownMax;
        miniTimer = 0;
    }

    public void EndRound(bool _playerLost)
    {
        linkCharControl.startGame = false;

        foreach (ControlAI controlAI in linkControlAI)
        {
            controlAI.startGame = false;
            controlAI.navAgent.Stop();
        }

        if (_playerLost)
        {
            // A loss gives no experience. A win gives 1000 experience and one progress step on
            // four achievements.
            GameMenu.Instance.OnEnd(isTeamWin: false, Newscore: 0, addExp: 0);
        }
        else
        {
            GameMenu.Instance.OnEnd(isTeamWin: true, Newscore: 0, addExp: 1000);
            AchievementsManager.AddProgress("Junior", 1);
            AchievementsManager.AddProgress("Professional", 1);
            AchievementsManager.AddProgress("Star", 1);
            AchievementsManager.AddProgress("Champion", 1);

        }
    }

    private void GoGame()
    {
        linkCharControl.startGame = true;
        startGame = true;

        if (startGameSound != null && miniTimer == 0)
        {
            SoundPlayer.Instance.Play(startGameSound);
        }

        foreach (ControlAI controlAI in linkControlAI)
        {
            controlAI.startGame = true;
        }
        textCountdown.text = XLocalization.Get("Go") + "!";
        // "Go!" stays on screen for 1.5 s, and the start calls in this method repeat every frame
        // until then; the start sound plays only on the first.
        if (miniTimer < 1.5f)
        {
            miniTimer += Time.deltaTime;
        }
        else
        {
            textCountdown.gameObject.SetActive(false);
        }
    }

    private void GameStarter()
    {
        textCountdown.gameObject.SetActive(true);
        if (countdown > 0)
        {
            countdown -= Time.deltaTime;
            // The cast truncates, so countdownMax 3 shows 2, then 1, then 0. The countdown may end
            // slightly below zero, which sends Update to GoGame.
            textCountdown.text = "" + (int)countdown;
        }
    }

    public void RestoreGame()
    {
        GameObject player = GameObject.Find("Player");
        // The player named "Player" comes back with half HP, for example 50 of 100, and may fight
        // again. Stamina is left untouched.
        player.GetComponent<CharStat>().curHP = player.GetComponent<CharStat>().maxHP / 2;
        player.GetComponent<CharStat>().deadCheck = false;
        NewRound();
    }

    private void OnDestroy()
    {
        GameMenu.Instance.OnReplaySuccess -= RestoreGame;
    }
}
