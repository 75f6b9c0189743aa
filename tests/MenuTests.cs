/*
 * Drives the main menu, level selection, game controller and stored settings through the player's
 * commands. Values are seeded with PlayerPrefs before a scene loads, and waits move time past the
 * menu's delays. Logged sounds, ads, URLs and scenes are counted to show that each effect happened
 * exactly as often as expected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TopBarShowsProgressAndOpensItsPanels ()
	{
		// Seeded before the load so the top bar reads 70 cash and level 4 when it starts.
		PlayerPrefs.SetInt ("TotalCash", 70);
		PlayerPrefs.SetInt ("1_", 4);
		Run ("load MainMenu_KS", "wait 0.1");
		Assert.Equal ("70", Text ("CashText"));
		Assert.Equal ("Level No: 4", Text ("LevelNo"));
		Assert.Equal (0.2f, Get<Image> ("LevelBar").fillAmount, 3);
		Assert.Equal (1, Count ("[ad] banner shown"));

		Run ("click TopBarUI StoreBtnPressed", "click TopBarUI MoreGames", "click TopBarUI policyButtonPressed");
		Assert.True (Active ("StoreUI") && Active ("BackBtn") && Active ("MoreGamesPanel") && Active ("PolicyPopup"));
		Run ("click TopBarUI ExitMoreGamePanel", "click TopBarUI laterButtonPressed", "click TopBarUI dailyBonus");
		Assert.False (Active ("MoreGamesPanel") || Active ("PolicyPopup"));
		Assert.True (Active ("DailyBonus"));
		Assert.Equal (1, Count ("[ad] video"));

		Run ("click TopBarUI RateUs", "click TopBarUI AdColonyTest");
		Assert.Equal (1, Count ("[url] https://play.google.com/store/apps/details?id=com.example.game"));
		Assert.Equal (1, Count ("[adcolony] video zone_menu"));
		// Only four button-click sounds are logged across all the clicks so far, so not every
		// top-bar action plays one.
		Assert.Equal (4, Count ("[sound] button_click"));
	}

	[Fact]
	public void WatchVideoPopUpPaysCashAndCloses ()
	{
		Run ("load MainMenu_KS", "wait 0.1", "click TopBarUI WatchVideo");
		Assert.Equal ("Watch Video to get Cash.", Text ("PopUpMessage"));
		Assert.Equal (1, Count ("[analytics] WatchVideo Button / Click / True / 1"));
		// Pressing the popup's button pays 100 cash, saves it and destroys the popup clone.
		Run ("click PopUp ButtonPressed");
		Assert.Equal ("100", Text ("CashText"));
		Assert.Equal (100, Constants.GetTotalCash ());
		Assert.Null (Host.Find ("PopUp(Clone)"));
	}

	[Fact]
	public void PurchaseIsStoredOnlyWhenPaid ()
	{
		// The store answers unpaid until AnswerPaid(true), so this first purchase must store
		// nothing.
		Run ("load MainMenu_KS", "click TopBarUI PurchaseNonConsumable remove_ads");
		Assert.False (PlayerPrefs.HasKey ("remove_ads"));
		Assert.Equal (1, Count ("Purchase refused: remove_ads"));
		Store.AnswerPaid (true);
		Run ("click TopBarUI PurchaseNonConsumable remove_ads");
		Assert.Equal (1, PlayerPrefs.GetInt ("remove_ads"));
	}

	[Fact]
	public void DailyBonusOpensAfterASecondAndPaysTodaysDay ()
	{
		// 0.9 s stays short of the one-second delay, and the next 0.2 s passes it at 1.1 s.
		Run ("load MainMenu_KS", "wait 0.9");
		Assert.False (Active ("DailyBonus"));
		Run ("wait 0.2");
		Assert.True (Active ("DailyBonus"));
		Assert.Equal ("X50", Text ("Day1Amount"));
		Assert.True (Interactable ("Day1"));
		Assert.False (Interactable ("Day2"));

		Run ("click DailyBonusUiController RewardCollected_Day1");
		Assert.Equal ("50", Text ("CashText"));
		Assert.True (Active ("Day1Collected"));
		Assert.False (Interactable ("Day1"));
		Assert.Equal (1, Count ("[sound] coins"));
		Assert.Equal (1, Count ("[ad] video"));
		Assert.NotNull (Host.Find ("CoinsEffect(Clone)"));
		// By 2.1 s after collecting, the coin effect clone is gone.
		Run ("wait 2.1", "click DailyBonusUiController ClosePress");
		Assert.Null (Host.Find ("CoinsEffect(Clone)"));
		Assert.False (Active ("DailyBonus"));
	}

	[Fact]
	public void DailyBonusStaysShutWithin24HoursAndCyclesAfterDay7 ()
	{
		PlayerPrefs.SetInt ("HasLogin", 0);
		PlayerPrefs.SetInt ("CurrentGiftCollected", 6);
		// 23 hours since the last login keeps the panel shut; the 25 hours set below opens it,
		// with day 7 next after day 6, and collecting day 7 pays 500 and restarts the cycle at 0.
		PlayerPrefs.SetString ("LoginDayTime", DateTime.Now.AddHours (-23).ToString ());
		Run ("load MainMenu_KS", "wait 1.5");
		Assert.False (Active ("DailyBonus"));

		PlayerPrefs.SetString ("LoginDayTime", DateTime.Now.AddHours (-25).ToString ());
		Run ("load MainMenu_KS", "wait 1.5");
		Assert.True (Active ("Day6Collected") && !Active ("Day7Collected"));
		Assert.True (Interactable ("Day7"));
		Run ("click DailyBonusUiController RewardCollected_Day7");
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentGiftCollected"));
		Assert.Equal ("500", Text ("CashText"));
	}

	[Fact]
	public void LevelSelectionLocksStagesAndLoadsTheNextScene ()
	{
		PlayerPrefs.SetInt ("1_", 3);
		Run ("load LevelSelection", "wait 0.1");
		Assert.True (Interactable ("Stage3") && !Active ("Lock3"));
		// With 1_ at 3, stage 3 is open and stage 4 is locked.
		Assert.False (Interactable ("Stage4") || !Active ("Lock4"));

		Run ("click LevelUIController Play");
		Assert.True (Active ("Loading"));
		Assert.Equal (1, Count ("[ad] banner hidden"));
		Run ("wait 0.1");
		Assert.Equal (1, Count ("[scene] PlayScene"));

		Run ("load LevelSelection", "click LevelUIController BackClicked", "wait 0.1");
		Run ("load LevelSelection", "key Escape", "wait 0.02");
		// Both Back and the Escape key lead to MissionSelection, one scene log each.
		Assert.Equal (2, Count ("[scene] MissionSelection"));
	}

	[Fact]
	public void FinishingTheHighestLevelUnlocksTheNextUpTo10PerMission ()
	{
		// Finishing level 2 sets 1_ to 3; level 1 then leaves it unchanged, and level 10 keeps it
		// at 10.
		Run ("click GameController SetUnlockLevels", "set GameController SelectedLevel 2", "click GameController SetUnlockLevels");
		Assert.Equal (3, PlayerPrefs.GetInt ("1_"));
		Run ("set GameController SelectedLevel 1", "click GameController SetUnlockLevels");
		Assert.Equal (3, PlayerPrefs.GetInt ("1_"));

		PlayerPrefs.SetInt ("1_", 10);
		Run ("set GameController SelectedLevel 10", "click GameController SetUnlockLevels");
		Assert.Equal (10, PlayerPrefs.GetInt ("1_"));

		Run ("set GameController SelectedMission 2", "set GameController SelectedLevel 1", "click GameController SetUnlockLevels", "click GameController MissionUnLock");
		Assert.Equal (2, PlayerPrefs.GetInt ("2_"));
		Assert.True (PlayerPrefs.HasKey ("Mission_2") && !PlayerPrefs.HasKey ("Mission_1"));
	}

	[Fact]
	public void SettingsDefaultOnAndStoresFloorAtZero ()
	{
		Assert.True (Constants.isSoundOn () && Constants.isMusicOn ());
		Assert.Equal (3, Constants.GetTotalMissile ());
		Constants.SetTotalMissile (-5);
		Constants.SetTotalCash (40);
		// The expected cash is 0 after SetTotalScore(-50), not the 40 set just before.
		Constants.SetTotalScore (-50);
		Assert.Equal (0, Constants.GetTotalMissile ());
		Assert.Equal (0, Constants.GetTotalCash ());

		// A value of 1 turns music and sound off, so the pause and resume clicks below must log no
		// sound.
		Constants.setMusic (1);
		Constants.setSound (1);
		Run ("load PlayScene", "wait 0.1", "click UIManager PauseBtnPressed", "click BaseUI Resume");
		Assert.Equal (0, Count ("[sound]"));
	}

	[Fact]
	public void MenuPropsAnimate ()
	{
		Run ("load MainMenu_KS", "set AlienController minNumer 8", "wait 4.9");
		// At 4.9 s nothing has played; by 5.1 s the alien plays attack2 and logs index 8, taken
		// from minNumer.
		Assert.Null (Get<Animation> ("Alien").playing);
		Run ("wait 0.2");
		Assert.Equal ("attack2", Get<Animation> ("Alien").playing);
		Assert.Equal (1, Count ("index=8 anim=attack2"));
		// 1275 degrees have turned over the 5.1 s waited, and eulerAngles keeps y within 0 to 360,
		// so 195 is expected.
		Assert.Equal (1275 % 360, Host.Find ("Spinner").transform.eulerAngles.y, 1);

		Run ("load MainMenu_KS", "wait 0.017");
		Assert.Equal (-0.6f, Get<Renderer> ("Background").material.textureOffset.x, 3);
		Run ("wait 0.017");
		Assert.Equal (1f, Get<Renderer> ("Background").material.textureOffset.x, 3);
	}
}
