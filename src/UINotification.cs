using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notification on screen: hidden after its duration, or kept until it is clicked when the
/// duration is 0.
/// </summary>
public class UINotification : MonoBehaviour
{
    public Text linkText;
    public UINotificationParameters parameters;

    float duration;
    float timeShown;
    System.Action onClick;

    /// <summary>
    /// A repeat of a notification still on screen at the same place is added beside it when
    /// appendOnDoubleNotification is true, and not shown twice otherwise.
    /// </summary>
    public static void ShowNotification(Sprite icon, string text, float duration, bool appendOnDoubleNotification,
        System.Action onClickHandler, UINotificationParameters parameters)
    {
        int repeats = System.Array.FindAll(FindObjectsOfType<UINotification>(), n => n.linkText.text == text && n.parameters == parameters).Length;
        if (repeats > 0 && !appendOnDoubleNotification)
        {
            return;
        }

        GameObject obj = new GameObject("Notification");
        obj.transform.position = parameters.place + Vector3.right * parameters.size.x * repeats;
        UINotification notification = obj.AddComponent<UINotification>();
        notification.linkText = obj.AddComponent<Text>();
        notification.linkText.text = text;
        notification.parameters = parameters;
        notification.duration = duration;
        notification.onClick = onClickHandler;

        GameObject iconObj = new GameObject("Icon");
        iconObj.transform.SetParent(obj.transform, false);
        iconObj.AddComponent<Image>().sprite = icon;
    }

    void Update()
    {
        if (duration > 0)
        {
            timeShown += Time.deltaTime;
            if (timeShown >= duration)
            {
                Destroy(gameObject);
            }
        }
    }

    public void Click()
    {
        if (onClick != null)
        {
            onClick();
        }
        Destroy(gameObject);
    }
}
