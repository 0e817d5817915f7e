/*
 * Test handlers that show a "Test notification" with icon in six position and size presets, plus
 * one that opens the shop. Every call passes the same duration, append flag and empty click
 * handler, and only the preset differs.
 */
using UnityEngine;

public class NotificationDebug : MonoBehaviour
{
    public Sprite icon;

    public void TopSmall()
    {
        // C# accepts the preset as a positional argument after named ones only because each named
        // argument sits in its declared position, so reordering them breaks the call.
        UINotification.ShowNotification(
            icon,
            "Test notification", duration: 0f, appendOnDoubleNotification: true, onClickHandler: null, 
            UINotificationParameters.TopSmall);
    }

    public void TopBig ()
    {
        UINotification.ShowNotification(
            icon,
            "Test notification", duration: 0f, appendOnDoubleNotification: true, onClickHandler: null,
            UINotificationParameters.TopBig);
    }

    public void MiddleSmall()
    {
        UINotification.ShowNotification(
            icon,
            "Test notification", duration: 0f, appendOnDoubleNotification: true, onClickHandler: null, 
            UINotificationParameters.MiddleSmall);
    }

    public void MiddleBig ()
    {
        UINotification.ShowNotification(
            icon,
            "Test notification", duration: 0f, appendOnDoubleNotification: true, onClickHandler: null,
            UINotificationParameters.MiddleBig);
    }

    public void BottomSmall()
    {
        UINotification.ShowNotification(
            icon,
            "Test notification", duration: 0f, appendOnDoubleNotification: true, onClickHandler: null, 
            UINotificationParameters.BottomSmall);
    }

    public void BottomBig ()
    {
        UINotification.ShowNotification(
            icon,
            "Test notification", duration: 0f, appendOnDoubleNotification: true, onClickHandler: null,
            UINotificationParameters.BottomBig);
    }

    public void OpenShop ()
    {
        // Opens the shop window from the same test panel.
        ShopUI.Show();
    }
}
