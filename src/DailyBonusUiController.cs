/*
 * Drives the seven-button daily bonus panel. On Awake it labels every button with its amount,
 * disables all of them and shows the collected marker on days already taken. ActiveRewardImage
 * then enables only the button at the current gift count. Each day handler plays a video through
 * IntegrationManager, passes its amount to CheckDailyBonuns.RewardCollected, marks and disables
 * its button, and shows a coin effect with sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailyBonusUiController : MonoBehaviour 
{
	CheckDailyBonuns refCheckDailyBonus;
	public List<Button> RewardImages;
	public List<int> RewardAmount;
	public GameObject CoinsEffect;
	public AudioClip CoinSound;

	void Start () 
	{
	}

	void  Awake ()
	{
		refCheckDailyBonus = FindObjectOfType(typeof(CheckDailyBonuns)) as CheckDailyBonuns;
		if(refCheckDailyBonus!=null)
		{
		 int  no = refCheckDailyBonus.CurrentGiftStatus();
			
			// Assumes at least seven entries in both RewardImages and RewardAmount; child 1 of
			// each button holds the Text label, so an amount of 50 reads X50.
			for(int i =0;i<7;i++)
			{
				RewardImages[i].interactable = false;
				RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Text>().text = "X"+RewardAmount[i];
			}
			
			
			if(no!=0)
			{
				// Child 0 is the collected marker; a stored count of 3 shows it on days 1 to 3.
				for(int j =0;j<no;j++)
				{
					RewardImages[j].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
				}
			}
		}
	}

	void  Update ()
	{
	}

	public void ClosePress()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Each day handler uses the index one below its day number, which matches the stored gift
	/// count at the moment its button was enabled.
	/// </summary>
	public void RewardCollected_Day1()
	{
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[0]);
		RewardImages[0].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[0].interactable = false;
		ShowCoins_Effect_And_Sound(0);
	}

	public void RewardCollected_Day2()
	{
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[1]);
		RewardImages[1].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[1].interactable = false;
		ShowCoins_Effect_And_Sound(1);
	}

	public void RewardCollected_Day3()
	{
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[2]);
		RewardImages[2].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[2].interactable = false;
		ShowCoins_Effect_And_Sound(2);
	}

	public void RewardCollected_Day4()
	{
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[3]);
		RewardImages[3].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[3].interactable = false;
		ShowCoins_Effect_And_Sound(3);
	}

	public void RewardCollected_Day5()
	{
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[4]);
		RewardImages[4].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[4].interactable = false;
		ShowCoins_Effect_And_Sound(4);
	}

	public void RewardCollected_Day6()
	{
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[5]);
		RewardImages[5].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[5].interactable = false;
		ShowCoins_Effect_And_Sound(5);
	}

	public void RewardCollected_Day7()
	{
		
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
		refCheckDailyBonus.RewardCollected(RewardAmount[6]);
		RewardImages[6].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
		RewardImages[6].interactable = false;
		ShowCoins_Effect_And_Sound(6);
	}


	public void ShowCoins_Effect_And_Sound(int id)
	{
		GameObject obj = Instantiate(CoinsEffect,transform.position,Quaternion.identity) as GameObject;
		// Parented to the clicked button and placed at its position so the effect appears over it;
		// it is destroyed after 2 seconds.
		obj.transform.parent = RewardImages[id].transform;
		obj.transform.position = RewardImages[id].transform.position;
		obj.transform.eulerAngles = new Vector3(0,-180,0);
		FindObjectOfType<SoundController>().audioOthers.PlayOneShot(CoinSound);
		Destroy(obj,2f);
	}

	public void ActiveRewardImage()
	{
		int no = refCheckDailyBonus.CurrentGiftStatus();
		// Because Awake disables every button, this must run after Awake for the next day's button
		// to stay clickable; a count of 2 enables the third button.
		RewardImages[no].interactable = true;
	}
}
