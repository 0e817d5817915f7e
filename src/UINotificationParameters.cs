/*
 * Six presets: top at y = 400, middle at 0 and bottom at -400, each small (300 x 60) or big (600 x
 * 120). UINotification counts a notification as a repeat only when it holds the same instance,
 * since this class compares by reference. It places each repeat size.x further right, so a second
 * TopSmall stands at x = 300.
 */
using UnityEngine;

/// <summary>
/// Where a notification stands on the screen and how large it is.
/// </summary>
public class UINotificationParameters
{
    public static readonly UINotificationParameters TopSmall = new UINotificationParameters(new Vector3(0, 400, 0), new Vector3(300, 60, 0));
    public static readonly UINotificationParameters TopBig = new UINotificationParameters(new Vector3(0, 400, 0), new Vector3(600, 120, 0));
    public static readonly UINotificationParameters MiddleSmall = new UINotificationParameters(new Vector3(0, 0, 0), new Vector3(300, 60, 0));
    public static readonly UINotificationParameters MiddleBig = new UINotificationParameters(new Vector3(0, 0, 0), new Vector3(600, 120, 0));
    public static readonly UINotificationParameters BottomSmall = new UINotificationParameters(new Vector3(0, -400, 0), new Vector3(300, 60, 0));
    public static readonly UINotificationParameters BottomBig = new UINotificationParameters(new Vector3(0, -400, 0), new Vector3(600, 120, 0));

    public Vector3 place;
    public Vector3 size;

    public UINotificationParameters(Vector3 _place, Vector3 _size)
    {
        place = _place;
        size = _size;
    }
}
