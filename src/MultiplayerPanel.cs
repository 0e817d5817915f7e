/*
 * A single score panel loaded from Resources. Its canvas is registered with UIManager, Escape
 * closes it while it is the top window, and the score can be shared through SharingUI. Instance
 * and canvas are static, so the static ShowLeaderboard and CloseLeaderBoard work on the one live
 * panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using Multiplayer;
using UnityEngine;

public class MultiplayerPanel : MonoBehaviour {
	const string PREFAB_NAME = "MultiplayerPanel";
	static public MultiplayerPanel Instance;
	static Canvas canvas;

	void Awake () {
		// A second copy destroys itself. The canvas below is still read from the first instance.
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}
		canvas = Instance.GetComponent<Canvas>();
		UIManager.SetToFront(canvas);
    }

	void Update () {
		if (UIManager.isTopWindow(canvas) && Input.GetKeyDown(KeyCode.Escape))
		{
			Close();
		}
	}

	public static void ShowLeaderboard () {
		if (Instance == null)
		{
			// Instantiating the prefab runs its Awake, which sets Instance and canvas before the
			// lines after this block use them.
			var prefab = Resources.Load<MultiplayerPanel>(PREFAB_NAME);
			if(prefab != null)
			{
				Instance = Instantiate(prefab);
			}
			else
			{
				Debug.LogError($"[{nameof(MultiplayerPanel)}] Missing prefab");
			}
		}
		
		// Opening the panel pauses the game through AppInfo.
		AppInfo.Instance.Pause = true;
		UIManager.SetToFront(canvas);
	}

	public static void CloseLeaderBoard () {
		if (Instance != null)
		{
			Instance.Close();
			UIManager.Remove(canvas);
        }
	}

	//Facebook Sharing
	static Facebook.Unity.FacebookDelegate<Facebook.Unity.IShareResult> OnFacebookSharingFinish = delegate (Facebook.Unity.IShareResult result) {
		// This callback and the Twitter one below only log completion and ignore the result.
		print("Facebook sharing complete");
	};
	//Twitter sharing
	static Twitter.PostTweetCallback OnTwitterSharingFinish = delegate (bool success) {
		print("Twitter sharing complete");
	};

	public void Sharing ()
	{
		// Both texts join a localized label with the current Users.ScoreRealUser.
		SharingUI.Instance.Show(
			XLocalization.Get("Your score") + " " + Users.ScoreRealUser.ToString(),
			string.Empty,
			string.Empty,
			XLocalization.Get("My score in this game") + " " + Users.ScoreRealUser.ToString(),
			OnFacebookSharingFinish, OnTwitterSharingFinish
			);
	}

	public void AchievementsButton ()
	{
		if (AchievementsUI.Instance != null)
		{
			AchievementsUI.Instance.ShowProfileWindow();
        }
	}

	/// <summary>
	/// Close unregisters the canvas before the panel object is destroyed.
	/// </summary>
	public void Close () {
		UIManager.Remove(canvas);
		GameObject.Destroy(this.gameObject);
	}
}
