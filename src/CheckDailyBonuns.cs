/*
 * Decides at start whether to open the daily bonus popup and enable the next reward button, based
 * on the time stored at the last collection, and records each collected reward in PlayerPrefs as a
 * cycling gift count and a cash total.
 */
using UnityEngine;
using System;

public class CheckDailyBonuns : MonoBehaviour 
{
	public GameObject DailyBonus;
	DailyBonusUiController  refDailyBonusUIController;

	void  Start ()
	{
		DateTime currentTime = System.DateTime.Now;

		// HasLogin is written only by RewardCollected, so until a first reward is taken the popup
		// opens on every start.
		if(!PlayerPrefs.HasKey("HasLogin"))
		{
			PlayerPrefs.SetString("LoginDayTime",currentTime.ToString());
			Invoke("ShowDailyBonusPopUp",1f);
			Invoke("ShowRewardButton",1f);
		}
		else
		{
			TimeSpan TS = currentTime - Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"));

			// Example: a stored time 25 hours ago gives TotalHours 25, so the popup shows; 23
			// hours ago shows nothing.
			if(TS.TotalHours > 24 || TS.TotalDays >1)
			{
				print("it is login after 24 hours");
				Invoke("ShowDailyBonusPopUp",1f);
				Invoke("ShowRewardButton",1f);
			}
		}
	}

	void  Awake ()
	{
		refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController>();
	}

	void  Update ()
	{
	}

	public void ShowDailyBonusPopUp()
	{
		DailyBonus.SetActive(true);
	}

	public void  ShowRewardButton ()
	{
		if(refDailyBonusUIController!=null)
		{
			refDailyBonusUIController.ActiveRewardImage();
		}
	}

	public int  CurrentGiftStatus ()
	{
		return PlayerPrefs.GetInt("CurrentGiftCollected",0);
	}

	public void RewardCollected(int reward)
	{
		
		PlayerPrefs.SetInt("HasLogin",0);

		int currentGift = PlayerPrefs.GetInt("CurrentGiftCollected",0);
		PlayerPrefs.SetInt("CurrentGiftCollected",currentGift+1);
		
		int totalCash = PlayerPrefs.GetInt("TotalCash",0);
		totalCash =totalCash + reward;
		
		PlayerPrefs.SetInt("TotalCash",totalCash);
		totalCash = PlayerPrefs.GetInt("TotalCash",0);
		
		// currentGift holds the count before this increment, so collecting with 6 stored writes 7
		// and then resets it to 0, restarting the seven-day cycle.
		if(currentGift>=6)
		{
			PlayerPrefs.SetInt("CurrentGiftCollected",0);
		}
		TopBarUI  refTopBarUI =  FindObjectOfType(typeof(TopBarUI)) as TopBarUI;
		refTopBarUI.TotalCashUI();
		
		ResetTime();
		
	}

	public void ResetTime()
	{
		DateTime currentTime = System.DateTime.Now;
		
		PlayerPrefs.SetString("LoginDayTime",currentTime.ToString());
	}
}
