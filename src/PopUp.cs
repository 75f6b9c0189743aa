/*
 * Fills a popup's three texts and remembers an action string. Pressing its button starts a
 * rewarded cash video when that action is watch_video, and the popup is destroyed either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour {

	public Text title;
	public Text message;
	public Text buttonText;
	[Header ("Cash paid for a watched video")]
	public int videoCash = 100;
	private string action;

	public void setPopUp (string title, string message, string button, string action) {
		this.title.text = title;
		this.message.text = message;
		buttonText.text = button;
		this.action = action;
	}

	public void ButtonPressed () {
		if (action == "watch_video") {
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo ("Cash", videoCash);
		}
		Close ();
	}

	public void Close () {
		Destroy (gameObject);
	}
}
