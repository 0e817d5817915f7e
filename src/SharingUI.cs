/*
 * Show stores the share text and both callbacks, then opens and raises the window. The Facebook
 * and Twitter buttons later post that stored text, so Show must run before either of them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sharing window: its Facebook and Twitter buttons post the share text and hand on the
/// callbacks.
/// </summary>
public class SharingUI : MonoBehaviour
{
    public static SharingUI Instance;

    public Canvas linkWindow;
    public Text linkTextCaption;

    string shareText;
    /// <summary>
    /// Callbacks are kept until the next Show replaces them.
    /// </summary>
    Facebook.Unity.FacebookDelegate<Facebook.Unity.IShareResult> facebookCallback;
    Twitter.PostTweetCallback twitterCallback;

    private void Awake()
    {
        Instance = this;
    }

    public void Show(string caption, string description, string imageLink, string _shareText,
        Facebook.Unity.FacebookDelegate<Facebook.Unity.IShareResult> _facebookCallback, Twitter.PostTweetCallback _twitterCallback)
    {
        linkTextCaption.text = caption;
        // The caption is shown, but the text that is posted is this separate string.
        shareText = _shareText;
        facebookCallback = _facebookCallback;
        twitterCallback = _twitterCallback;
        linkWindow.gameObject.SetActive(true);
        UIManager.SetToFront(linkWindow);
    }

    public void ShareFacebook()
    {
        Facebook.Unity.FB.Share(shareText, facebookCallback);
    }

    public void ShareTwitter()
    {
        Twitter.API.PostTweet(shareText, twitterCallback);
    }
}
