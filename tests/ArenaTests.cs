/*
 * Plays rounds in the arena that Scene builds, driving them with command strings and checking
 * fighters, the ball, captions and saved progress through the objects the stubs expose. The
 * countdown reads Go! once waits totalling 3.1 seconds have passed, so most tests start with wait
 * 3.1 to reach live play. Positions are checked against the start places the tests expect, the
 * player at z = -6 and Enemy2 at z = 6.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The round in the arena.
/// </summary>
public class ArenaTests : Scene
{
    /// <summary>
    /// Waits add up to 0.5, 2.9, 3.1 and 4.6 seconds, and the countdown must read 2, then 0, then
    /// Go!, and be hidden by the last. Control is off at 0 and on at Go!, and across both captured
    /// outputs the Start sound must appear on exactly one line.
    /// </summary>
    [Fact]
    public void CountdownThenGoThenHiddenWithControlOn()
    {
        var game = Object.FindObjectOfType<GameController>();
        Play("wait 0.5");
        Assert.Equal("2", game.textCountdown.text);
        Play("wait 2.4");
        Assert.Equal("0", game.textCountdown.text);
        Assert.False(Object.FindObjectOfType<CharController>().startGame);
        string sound = Output("wait 0.2");
        Assert.Equal("Go!", game.textCountdown.text);
        Assert.Contains("[sound] Start", sound);
        Assert.True(Object.FindObjectOfType<CharController>().startGame);
        Assert.All(Object.FindObjectsOfType<ControlAI>(), ai => Assert.True(ai.startGame));
        sound += Output("wait 1.5");
        Assert.False(game.textCountdown.gameObject.activeSelf);
        Assert.Single(sound.Split('\n'), line => line.Contains("[sound] Start"));
    }

    [Fact]
    public void AxesWalkThePlayerOnlyAfterGo()
    {
        var anim = GameObject.Find("Player").GetComponent<Animator>();
        Play("axis Vertical 1", "wait 2");
        Assert.Equal(0, anim.GetFloat("Forward"));
        Assert.Equal(-6, Fighter("Player").transform.position.z, 2);
        Play("wait 2");
        Assert.True(anim.GetFloat("Forward") > 0.9f);
        Assert.True(Fighter("Player").transform.position.z > -5);
        Play("axis Vertical 0", "axis Horizontal 1", "wait 0.2");
        Assert.True(anim.GetFloat("Turn") > 0.5f);
    }

    /// <summary>
    /// Enemy2 is set at z = -4.8, 1.2 from the player at -6, so one Fire1 reaches it. Stamina drops
    /// by 25 to 75, and HP by half as much, 12.5, to 87.5. The bar fills of 0.75 and 0.875 then
    /// mean a maximum of 100 for both.
    /// </summary>
    [Fact]
    public void PunchCostsStaminaAndHalfAsMuchHP()
    {
        Play("wait 3.1", "move Enemy2 0 0 -4.8");
        string sound = Output("press Fire1");
        var enemy = Fighter("Enemy2");
        Assert.Equal(75, enemy.staminaCurrent);
        Assert.Equal(87.5f, enemy.curHP);
        var bars = enemy.GetComponentInChildren<CharUI>();
        Assert.Equal(0.75f, bars.linkStaminaBar.fillAmount);
        Assert.Equal(0.875f, bars.linkHPBar.fillAmount);
        Assert.Contains("[sound] Hit", sound);
    }

    /// <summary>
    /// Enemy1 and Enemy3 are moved aside, leaving only Enemy2 near the ball holder at z = -4.6. The
    /// loop waits in 0.1 steps, up to 12 seconds, until the player's animator turns off. The ball
    /// must then be free and stamina under a fifth, and the animator must be back on 3.1 seconds
    /// later.
    /// </summary>
    [Fact]
    public void KnockOutDropsTheBallAndStandsUpAfterTheTimer()
    {
        var player = Fighter("Player");
        Play("wait 3.1", "press Fire2", "move Enemy1 8 0 0", "move Enemy3 8 0 0", "move Enemy2 0 0 -4.6");
        Assert.Equal(player.gameObject, Ball.grappler);
        for (int i = 0; i < 120 && player.anim.enabled; i++) Play("wait 0.1");
        Assert.False(player.anim.enabled);
        Assert.Null(Ball.grappler);
        Assert.Null(Ball.transform.parent);
        Assert.True(player.GetComponentInChildren<CharUI>().linkStaminaBar.fillAmount < 0.2f);
        Play("wait 3.1");
        Assert.True(player.anim.enabled);
    }

    /// <summary>
    /// Both values are read first because the stub's PlayerPrefs is static and keeps its values
    /// between tests. Only the third enemy moved to x = 8 may end the round, adding 1000 experience
    /// and one Champion step.
    /// </summary>
    [Fact]
    public void ThirdFragWinsWithExperienceAndAchievements()
    {
        int experience = PlayerPrefs.GetInt("Experience");
        int champion = AchievementsManager.GetProgress("Champion");
        Play("wait 3.1", "move Enemy1 8 0 0", "move Enemy2 8 0 0");
        Assert.Equal("", Caption);
        Play("move Enemy3 8 0 0");
        Assert.Equal("Victory", Caption);
        Assert.Equal(experience + 1000, PlayerPrefs.GetInt("Experience"));
        Assert.Equal(champion + 1, AchievementsManager.GetProgress("Champion"));
    }

    [Fact]
    public void PlayerWithNoHPLoses()
    {
        Play("wait 3.1");
        for (int i = 0; i < 300 && Caption == ""; i++) Play("wait 0.1");
        Assert.Equal("Defeat", Caption);
        Assert.True(Fighter("Player").curHP <= 0);
    }

    [Fact]
    public void Fire2GrabsAndThrowsTheBall()
    {
        Play("wait 3.1", "press Fire2");
        Assert.Equal("GrapplePoint", Ball.transform.parent.gameObject.name);
        Assert.True(GameObject.Find("ButtonThrow").activeSelf);
        Play("press Fire2", "wait 0.5");
        Assert.Null(Ball.grappler);
        Assert.Null(GameObject.Find("ButtonThrow"));
        Assert.True(Ball.transform.position.z > 0);
    }

    /// <summary>
    /// Holding the ball must cost the holder no stamina. Enemy2, brought up to it, loses 30 stamina
    /// and 15 HP, the same halving as a punch.
    /// </summary>
    [Fact]
    public void HeldBallHitsOnlyTheOtherLayer()
    {
        Play("wait 3.1", "press Fire2", "wait 0.1");
        Assert.Equal(100, Fighter("Player").staminaCurrent);
        Play("move Enemy2 0 0 -4.6");
        Assert.Equal(70, Fighter("Enemy2").staminaCurrent);
        Assert.Equal(85, Fighter("Enemy2").curHP);
    }

    [Fact]
    public void BallInTheEnemiesAreaWinsAndInThePlayersLoses()
    {
        Play("wait 0.1", "move Ball 0 0 20");
        Assert.Equal("Victory", Caption);
        Play("click GameMenu Replay", "move Ball 0 0 -20");
        Assert.Equal("Defeat", Caption);
    }

    /// <summary>
    /// Moving dead Enemy1 out and back in must not count a second frag. Left beside the player for
    /// 3 seconds, it must cost no stamina. The player going the same way loses, and does so again
    /// after a Replay.
    /// </summary>
    [Fact]
    public void FighterInThePitDies()
    {
        Play("wait 3.1", "move Enemy1 8 0 0", "move Enemy2 -8 0 20", "move Enemy3 -8 0 20");
        Assert.True(Fighter("Enemy1").deadCheck);
        Play("move Enemy1 8 0 3", "move Enemy1 8 0 0");
        Assert.Equal(1, Object.FindObjectOfType<GameController>().fragCounter);
        Play("move Enemy1 0 0 -4.8", "wait 3");
        Assert.Equal(100, Fighter("Player").staminaCurrent);
        Play("move Player 8 0 0");
        Assert.Equal("Defeat", Caption);
        Assert.True(Fighter("Player").deadCheck);
        Play("click GameMenu Replay", "wait 3.1", "move Player 8 0 0");
        Assert.Equal("Defeat", Caption);
    }

    [Fact]
    public void ComputerFightersWaitForGoThenCloseInAndPunch()
    {
        Play("wait 2.5");
        Assert.Equal(6, Fighter("Enemy2").transform.position.z, 2);
        Play("wait 5");
        Assert.True(Vector3.Distance(Fighter("Enemy2").transform.position, Fighter("Player").transform.position) < 1.5f);
        Assert.True(Fighter("Player").staminaCurrent < 100);
    }

    [Fact]
    public void ReplayRestartsWithHalfHPAndTheBallAtItsStart()
    {
        Play("wait 3.1", "press Fire2", "move Player 8 0 0");
        Play("click GameMenu Replay");
        Assert.False(Ball.grappled);
        Assert.Null(Ball.transform.parent);
        Assert.Equal(GameObject.Find("BallStartPosition").transform.position, Ball.transform.position);
        var player = Fighter("Player");
        Assert.Equal(50, player.curHP);
        Assert.Equal(-6, player.transform.position.z, 2);
        Assert.Equal(0, player.transform.position.x, 2);
        Assert.Equal("2", Object.FindObjectOfType<GameController>().textCountdown.text);
        Assert.Equal("", Caption);
    }

    /// <summary>
    /// The constructor has already built the arena with the old preferences, so the arena is built
    /// again after they are set. Both are reset to 0 at once because the stub's PlayerPrefs
    /// outlives the test.
    /// </summary>
    [Fact]
    public void FightersAreColouredAndWearTheSavedHelmet()
    {
        PlayerPrefs.SetInt("PlayerColor", 1);
        PlayerPrefs.SetInt("Helmet", 2);
        Arena.Build();
        Play("wait 0.1");
        PlayerPrefs.SetInt("PlayerColor", 0);
        PlayerPrefs.SetInt("Helmet", 0);
        var looks = Fighter("Player").GetComponentsInChildren<Renderer>();
        Assert.Equal("Blue", looks[0].material.name);
        Assert.Equal("Crown", looks[1].material.name);
        var enemy = Fighter("Enemy1").GetComponentsInChildren<Renderer>();
        Assert.Equal("Yellow", enemy[0].material.name);
        Assert.Equal(2, enemy.Length);
    }

    /// <summary>
    /// Each bar's forward direction must be within 0.01 of the unit vector toward the camera.
    /// </summary>
    [Fact]
    public void HealthBarsFaceTheCamera()
    {
        Play("wait 3.5");
        var camera = Object.FindObjectOfType<Camera>().transform.position;
        foreach (var bar in Object.FindObjectsOfType<CharUI>())
        {
            Assert.True(Vector3.Distance(bar.transform.forward, (camera - bar.transform.position).normalized) < 0.01f);
        }
    }
}
