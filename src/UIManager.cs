/*
 * In-game HUD. Start registers this instance as the gameplay controller's gameUIManager, so that
 * controller can update the missile, weapon, health, timer and kill displays. Panels that halt
 * play set Time.timeScale to 0, and their close handlers set it back to 1. The level complete,
 * level failed and pause panels are spawned from prefabs under UIParent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public GameObject LevelComppleteUI_Prefab;
	public GameObject GameOverUI_Prefab;
	public GameObject Pause_Prefab;
	public GameObject UIParent;
	public int TotalTargetKill;

	private bool MotionBlurStatus = true;

	public Text missileCount_txt;
	public Text weapons_txt;
	public GameObject NotEnoughMissile;
	public GameObject TabButtonPanel;

	public Text Missile_Text;
	public GameObject WatchVideoButton;
	public GameObject MissileCongstPanel;

	//Target Kiler
	public Image healthBarImage;
	public Text timeCounterText;
	public Text enemiesCountText;
	public Text requiredKillsText;

	void Awake()
	{

	}
	// Use this for initialization
	void Start ()
	{
		Singleton<GameController>.Instance._controller.gameUIManager = this;
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.PlayerInGameSound();
		} 
		UpdateMissileText ();
	}
  public void NotEvenMissleOpen()
  {
		NotEnoughMissile.SetActive (true);
		// The video button is refreshed before time freezes, so it shows whether an ad is ready
		// when the panel opens.
		isVideoReady ();

		Time.timeScale = 0f;
  }
	public void DisableMissilePanel()
	{
			NotEnoughMissile.SetActive (false);
			Time.timeScale = 1;
	}

	public void ShowMissileCongstPanel()
	{
		NotEnoughMissile.SetActive (false);
		// Time is not restored here; play stays frozen until DisableCongstPanel runs.
		MissileCongstPanel.SetActive (true);
	}

	public void UpdateWeaponsText(int currentID)
	{
		// Shows the current weapon against the level's weapon count, for example "2/5".
		weapons_txt.text = currentID.ToString () + "/" + Singleton<GameController>.Instance._controller.GetCurrentLevelWeapons ();
	}
	public void DisableCongstPanel()
	{
		
		NotEnoughMissile.SetActive (false);
		MissileCongstPanel.SetActive (false);
		Time.timeScale = 1;
	}	

	public void TabToStart()
	{
		Time.timeScale = 1;
		TabButtonPanel.SetActive (false);
	}

	public void WaitForTab()
	{
		TabButtonPanel.SetActive (true);
	}
	public void SetPlayerHealth(float currentHealth,float health)
	{
		// The fill runs from 0 to 1; 40 of 100 health gives 0.4.
		healthBarImage.fillAmount = (currentHealth / health);
	}

	public void isVideoReady()
	{
		if(Advertisement.IsReady())
		{
			// Ad readiness is checked only when this method is called.
			WatchVideoButton.GetComponent<Button> ().interactable = true;
		}
		else
		{
			WatchVideoButton.GetComponent<Button> ().interactable = false;
		}
	}
	public void ShowRewardedVideo()
	{
		IntegrationManager.Instance.ShowUnityAds_RewardedVideo ("Missile", 2);

	}

	public void UpdateMissileText()
	{
		// The count shown is the stored missile total plus the rockets the current level grants.
		int missile = Constants.GetTotalMissile () + Singleton<GameController>.Instance._controller.GetCurrentLevelRockets ();
		missileCount_txt.text = ("Rockets Left :" + missile);
	}


	public void LevelCompleted()
	{
		StartCoroutine (LevelCompletedPopUp ());
	}

	IEnumerator LevelCompletedPopUp()
	{
		// WaitForSeconds counts scaled time, so the popup never appears while timeScale is 0.
		yield return new WaitForSeconds (2f);

		GameObject levelCompletePanel =Instantiate (LevelComppleteUI_Prefab)as GameObject;
		levelCompletePanel.transform.SetParent (UIParent.transform,false);
		if (IntegrationManager.Instance) {
			IntegrationManager.Instance.GameCompletePanel ();
		}
	}
	public void LevelFailed()
    {
		StartCoroutine (MissionFailedPopUp());
    }

	public IEnumerator MissionFailedPopUp ()
	{
		yield return new WaitForSeconds (2.5f);
		GameObject gameOverPanel = Instantiate (GameOverUI_Prefab) as GameObject;
		gameOverPanel.transform.SetParent (UIParent.transform, false);
		if (IntegrationManager.Instance) {
			IntegrationManager.Instance.GameFailPanel ();
		}
	}

	public void PauseBtnPressed()
	{
        // Time stops here and stays at 0 until another handler sets it back.
        Time.timeScale = 0;
        GameObject pausePanel = Instantiate(Pause_Prefab)as GameObject;
		pausePanel.transform.SetParent(UIParent.transform,false);
		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.UpdateAnalytics ("Pause  Button", "Click", "True", 1);
		}
	}


	//target Killer

	public void TimeCounter(float time)
	{
		if (!timeCounterText.gameObject.transform.parent.gameObject.activeInHierarchy) {
			timeCounterText.gameObject.transform.parent.gameObject.SetActive (true);
		}

		System.TimeSpan t = System.TimeSpan.FromSeconds (time);
		// TimeSpan.Minutes is only the minutes part, so 125 seconds shows "02:05" and 3725 seconds
		// also shows "02:05" because the hour is dropped.
		timeCounterText.text = string.Format ("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
	}

	public void ShowEnemyCount(int enemy)
	{
		// Target killer levels show the player's own kills; other level types show the count
		// passed in. Both are padded to two digits, so 7 shows as "07".
		if (Singleton<GameController>.Instance._controller.GetCurrentLevelType ().Equals (KS_Controller.LevelTypes.TargetKiller)) {
			enemiesCountText.text = "Your Kills :" + Singleton<GameController>.Instance._controller.playerKills.ToString ("00");
		} else {
			enemiesCountText.text = "Total Enemy :" + enemy.ToString ("00");
		}

		// The required kills line is written for every level type except Default.
		if (!Singleton<GameController>.Instance._controller.GetCurrentLevelType ().Equals (KS_Controller.LevelTypes.Default)) {
			requiredKillsText.text = "Mission Rquired Kills :  "+Singleton<GameController>.Instance._controller.GetCurrentLevelRquiredKill();
		}


	}
}
