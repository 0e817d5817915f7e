/*
 * Opens and closes the game's windows by clicking named buttons and pressing keys, then checks the
 * window stack, pause state, sharing output and notification placement. CanvasOf reaches a
 * window's canvas through the first live component of the given type.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The windows, reached by touches and keys.
/// </summary>
public class WindowTests : Scene
{
    static Canvas CanvasOf<T>() where T : Component => Object.FindObjectOfType<T>().GetComponent<Canvas>();

    /// <summary>
    /// A second click must not open a second leaderboard. Escape closes it only while it is the top
    /// window: with the shop opened above it, Escape leaves it in place.
    /// </summary>
    [Fact]
    public void LeaderboardOpensOnceAndEscapeClosesItOnlyOnTop()
    {
        Play("click MultiplayerPanel ShowLeaderboard", "click MultiplayerPanel ShowLeaderboard");
        Assert.Single(Object.FindObjectsOfType<MultiplayerPanel>());
        Assert.True(AppInfo.Instance.Pause);
        Assert.True(UIManager.isTopWindow(CanvasOf<MultiplayerPanel>()));
        Play("key Escape");
        Assert.Empty(Object.FindObjectsOfType<MultiplayerPanel>());
        Play("click MultiplayerPanel ShowLeaderboard", "click NotificationDebug OpenShop", "key Escape");
        Assert.Single(Object.FindObjectsOfType<MultiplayerPanel>());
        Play("click MultiplayerPanel CloseLeaderBoard");
        Assert.Empty(Object.FindObjectsOfType<MultiplayerPanel>());
        Assert.True(UIManager.isTopWindow(CanvasOf<ShopUI>()));
    }

    [Fact]
    public void ScoreIsSharedToFacebookAndTwitter()
    {
        // The stubs' FB.Share and API.PostTweet answer their callbacks before returning, so the
        // completion lines fall inside the captured output.
        Multiplayer.Users.ScoreRealUser = 7;
        Play("click MultiplayerPanel ShowLeaderboard", "click MultiplayerPanel Sharing");
        Assert.Equal("Your score 7", SharingUI.Instance.linkTextCaption.text);
        string shared = Output("click SharingUI ShareFacebook", "click SharingUI ShareTwitter");
        Assert.Contains("[Facebook] post: My score in this game 7", shared);
        Assert.Contains("Facebook sharing complete", shared);
        Assert.Contains("[Twitter] tweet: My score in this game 7", shared);
        Assert.Contains("Twitter sharing complete", shared);
    }

    [Fact]
    public void AchievementsButtonOpensTheProfileWindow()
    {
        // The goal text is built before the clicks, from the current Junior progress against a
        // goal of 1.
        string goal = "Junior " + AchievementsManager.GetProgress("Junior") + "/1";
        Play("click MultiplayerPanel ShowLeaderboard", "click MultiplayerPanel AchievementsButton");
        Assert.True(UIManager.isTopWindow(AchievementsUI.Instance.linkProfileWindow));
        Assert.Contains(goal, AchievementsUI.Instance.linkTextAchievements.text);
    }

    [Fact]
    public void DebugNotificationsAtSixPlacesAndARepeatAppended()
    {
        // TopSmall is clicked twice, so the seventh notification is the appended repeat. It sits
        // at (300, 400, 0), one TopSmall width to the right of the first at (0, 400, 0). The shown
        // array keeps creation order, so shown[5] is BottomBig.
        foreach (string button in new[] { "TopSmall", "TopBig", "MiddleSmall", "MiddleBig", "BottomSmall", "BottomBig", "TopSmall" })
        {
            Play("click NotificationDebug " + button);
        }
        var shown = Object.FindObjectsOfType<UINotification>();
        Assert.Equal(7, shown.Length);
        Assert.Equal(new Vector3(0, 400, 0), shown[0].transform.position);
        Assert.Equal(new Vector3(600, 120, 0), shown[5].parameters.size);
        Assert.Equal(new Vector3(0, -400, 0), shown[5].transform.position);
        Assert.Equal(new Vector3(300, 400, 0), shown[6].transform.position);
    }

    [Fact]
    public void DebugPanelOpensTheShop()
    {
        Play("click NotificationDebug OpenShop");
        Assert.True(UIManager.isTopWindow(CanvasOf<ShopUI>()));
    }
}
