/*
 * Checks the rules directly on the game's static managers, playing only to let a notification
 * expire: window stacking, notification placement and repeats, achievement caps and caption
 * lookup.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the rounds and windows rest on: window order, notifications, achievements, captions.
/// </summary>
public class RuleTests : Scene
{
    /// <summary>
    /// Removing a window that is already removed must leave the stack unchanged, with the second
    /// canvas still on top.
    /// </summary>
    [Fact]
    public void WindowOrder()
    {
        var first = new GameObject("First").AddComponent<Canvas>();
        var second = new GameObject("Second").AddComponent<Canvas>();
        UIManager.SetToFront(first);
        UIManager.SetToFront(second);
        Assert.True(UIManager.isTopWindow(second));
        Assert.True(second.sortingOrder > first.sortingOrder);
        UIManager.SetToFront(first);
        Assert.True(UIManager.isTopWindow(first));
        UIManager.Remove(first);
        Assert.True(UIManager.isTopWindow(second));
        UIManager.Remove(first);
        Assert.True(UIManager.isTopWindow(second));
    }

    /// <summary>
    /// FindObjectsOfType keeps the creation order of GameObject.all, so shown[1] is the appended
    /// copy, one width to the right of the first. Clicking shown[0] must run its callback and close
    /// only that notification.
    /// </summary>
    [Fact]
    public void RepeatedNotificationIsAppendedOnlyWhenAsked()
    {
        bool clicked = false;
        var place = UINotificationParameters.MiddleSmall;
        UINotification.ShowNotification(null, "Saved", 0, false, () => clicked = true, place);
        UINotification.ShowNotification(null, "Saved", 0, false, null, place);
        Assert.Single(Object.FindObjectsOfType<UINotification>());
        UINotification.ShowNotification(null, "Saved", 0, true, null, place);
        var shown = Object.FindObjectsOfType<UINotification>();
        Assert.Equal(place.place + Vector3.right * place.size.x, shown[1].transform.position);
        shown[0].Click();
        Assert.True(clicked);
        Assert.Single(Object.FindObjectsOfType<UINotification>());
    }

    [Fact]
    public void NotificationWithADurationHides()
    {
        UINotification.ShowNotification(null, "Level up", 1, false, null, UINotificationParameters.TopBig);
        Play("wait 0.9");
        Assert.Single(Object.FindObjectsOfType<UINotification>());
        Play("wait 0.2");
        Assert.Empty(Object.FindObjectsOfType<UINotification>());
    }

    /// <summary>
    /// Progress is capped at the Star goal of 10: one step gives min(p + 1, 10), and adding 100
    /// still leaves 10.
    /// </summary>
    [Fact]
    public void AchievementProgressStopsAtItsGoal()
    {
        int progress = AchievementsManager.GetProgress("Star");
        AchievementsManager.AddProgress("Star", 1);
        Assert.Equal(System.Math.Min(progress + 1, 10), AchievementsManager.GetProgress("Star"));
        Assert.Equal(progress + 1 >= 10, AchievementsManager.IsUnlocked("Star"));
        AchievementsManager.AddProgress("Star", 100);
        Assert.Equal(10, AchievementsManager.GetProgress("Star"));
        Assert.True(AchievementsManager.IsUnlocked("Star"));
    }

    [Fact]
    public void CaptionsInTheOtherLanguage()
    {
        // The language is static, so it is restored in finally even when an assertion fails. An
        // unknown key must come back unchanged.
        XLocalization.language = "German";
        try
        {
            Assert.Equal("Los", XLocalization.Get("Go"));
            Assert.Equal("No such caption", XLocalization.Get("No such caption"));
        }
        finally
        {
            XLocalization.language = "English";
        }
    }
}
