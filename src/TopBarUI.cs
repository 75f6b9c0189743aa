/*
 * Top bar of the menu screen. Start shows the stored cash and the selected mission's unlocked
 * level count, finds the scene's UIHandler and asks for a banner. The buttons open panels, the
 * store page, purchases and a video-for-cash popup. These handlers check only that a sound
 * controller exists, not the sound setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour {

	public GameObject storeUI;
	public GameObject policypopup;
	public GameObject backBtn;
	public GameObject cam;
	public GameObject totalCash_txt;
	public GameObject popUp;
	public GameObject MoreGamesPanel;
	public GameObject dailybonus;
	public Text LevelNo;
	public Image LevelNoPro;
	/// <summary>
	/// Set in Start. ExitMoreGamePanel uses it, so the scene must contain a UIHandler.
	/// </summary>
	private UIHandler uiHandler;
	// Use this for initialization
	void Start () 
	{
		this.TotalCashUI ();
		uiHandler = FindObjectOfType <UIHandler>();
		LevelNo.text="Level No: "+Singleton<GameController>.Instance.GetUnlockLevels ().ToString();
		// Each unlocked level adds 0.05 to the fill, so 4 levels give 0.2.
		LevelNoPro.fillAmount = Singleton<GameController>.Instance.GetUnlockLevels () * 0.05f;
		if (IntegrationManager.Instance)
		{
			IntegrationManager.Instance.ShowBanner ();
		}
	}

	public void StoreBtnPressed()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		storeUI.SetActive (true);		
		backBtn.SetActive (true);

	}
	/// <summary>
	/// Public so other scripts can refresh the label after cash changes. totalCash_txt must carry a
	/// Text component.
	/// </summary>
	public void TotalCashUI()
	{
		totalCash_txt.GetComponent<Text> ().text = Constants.GetTotalCash ().ToString ();
	}

	public void MoreGames()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		MoreGamesPanel.SetActive (true);
	}
	public void dailyBonus()
	{
		dailybonus.SetActive (true);
	}
	public void RateUs()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
	}
	public void ExitMoreGamePanel()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		MoreGamesPanel.SetActive (false);
		uiHandler.backMoreGame.SetActive (false);
		// Closing the panel also hides UIHandler's matching back button and asks for a skippable
		// video.
		IntegrationManager.Instance.ShowUnity_SkipableVideo ();
	}

	public void laterButtonPressed()
	{
		policypopup.SetActive (false);
	}
	public void policyButtonPressed()
	{
		policypopup.SetActive (true);
	}
	public void AdColonyTest()
	{
		AdColonyConFig.instance.PlayAdColonyVideo ();
	}

	public void WatchVideo()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		GameObject watchVideoPopUp = GameObject.Instantiate (popUp) as GameObject;
		watchVideoPopUp.GetComponent<PopUp> ().setPopUp ("Watch Video", "Watch Video to get Cash.", "Watch Video", "watch_video");
		// Passing false keeps the popup's local layout values relative to this bar, not its world
		// position.
		watchVideoPopUp.transform.SetParent (gameObject.transform, false);
		IntegrationManager.Instance.UpdateAnalytics("WatchVideo Button","Click","True",1);
	}

	public void PurchaseNonConsumable(string InAppID)
	{
		IntegrationManager.Instance.Purchase_NonConsumable(InAppID);
	}
}
