/*
 * Wraps Unity Ads banners and videos, analytics events and store purchases behind one object,
 * which registers itself in Instance and marks itself kept on Awake. The four panel and button
 * handlers all show the same skippable video. A rewarded video pays out through Constants and then
 * refreshes either the play scene's missile UI or the TopBarUI cash text.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads, analytics and the in-app store. Its object is tagged Admob and kept across scene loads.
/// </summary>
public class IntegrationManager : MonoBehaviour {

	public static IntegrationManager Instance;
	public string bannerPlacement = "banner";
	public string videoPlacement = "video";
	public string rewardedPlacement = "rewardedVideo";

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowBanner () {
		Advertisement.Banner.Show (bannerPlacement);
	}

	public void HideBanner () {
		Advertisement.Banner.Hide ();
	}

	public void ShowUnity_SkipableVideo () {
		if (Advertisement.IsReady (videoPlacement)) {
			Advertisement.Show (videoPlacement);
		}
	}

	/// <summary>
	/// Pays amount of type "Missile" or "Cash" once the video is watched to the end.
	/// </summary>
	public void ShowUnityAds_RewardedVideo (string type, int amount) {
		if (!Advertisement.IsReady (rewardedPlacement)) {
			return;
		}
		ShowOptions options = new ShowOptions ();
		// The callback runs when the ad ends; a skipped or failed show pays nothing, and so does
		// any type other than Missile or Cash.
		options.resultCallback = result => {
			if (result != ShowResult.Finished) {
				return;
			}
			if (type == "Missile") {
				Constants.SetTotalMissile (amount);
				// The UIManager is reached through the KS_Controller that registers itself on
				// GameController, so this path needs PlayScene to be loaded.
				UIManager ui = Singleton<GameController>.Instance._controller.gameUIManager;
				ui.UpdateMissileText ();
				ui.ShowMissileCongstPanel ();
			} else if (type == "Cash") {
				Constants.SetTotalCash (amount);
				FindObjectOfType<TopBarUI> ().TotalCashUI ();
			}
		};
		Advertisement.Show (rewardedPlacement, options);
	}

	public void GameCompletePanel () {
		ShowUnity_SkipableVideo ();
	}

	public void GameFailPanel () {
		ShowUnity_SkipableVideo ();
	}

	public void ReplayButton () {
		ShowUnity_SkipableVideo ();
	}

	public void HomeButton () {
		ShowUnity_SkipableVideo ();
	}

	public void UpdateAnalytics (string category, string action, string label, int value) {
		Analytics.LogEvent (category, action, label, value);
	}

	public void Purchase_NonConsumable (string productId) {
		if (Store.BuyNonConsumable (productId)) {
			// The product id itself is the PlayerPrefs key, and 1 marks the product as owned.
			PlayerPrefs.SetInt (productId, 1);
		} else {
			Debug.Log ("Purchase refused: " + productId);
		}
	}
}
