/*
 * Drives the play scene through the player's commands and checks HUD text, panels, time scale and
 * log lines. Bullets and balls are pushed with a velocity, and collisions come from sphere
 * overlaps. The default level and level 2 show different HUD counters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void OutOfMissilesPanelPausesAndTheVideoGivesTwo ()
	{
		Run ("load PlayScene", "wait 0.1");
		// Five rockets on the default level; the video below adds two, giving seven.
		Assert.Equal ("Rockets Left :5", Text ("MissileCount"));
		Assert.Equal (1, Count ("[sound] in_game_music"));
		Run ("click UIManager TabToStart", "click UIManager NotEvenMissleOpen");
		Assert.False (Active ("TapToStart"));
		Assert.True (Active ("NotEnoughMissile") && Interactable ("WatchVideo"));
		Assert.Equal (0f, Time.timeScale);

		Run ("click UIManager ShowRewardedVideo");
		Assert.Equal ("Rockets Left :7", Text ("MissileCount"));
		Assert.True (Active ("MissileCongrats") && !Active ("NotEnoughMissile"));
		Run ("click UIManager DisableCongstPanel");
		Assert.False (Active ("MissileCongrats"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void HudCountsFollowTheLevelType ()
	{
		Run ("load PlayScene", "wait 0.1", "click UIManager UpdateWeaponsText 1", "click UIManager TimeCounter 3725", "click UIManager ShowEnemyCount 7");
		Assert.Equal ("1/3", Text ("Weapons"));
		// 3725 s is 62 min 5 s, shown as 02:05, so the minutes wrap at 60.
		Assert.Equal ("02:05", Text ("Timer"));
		Assert.True (Active ("TimerPanel"));
		Assert.Equal ("Total Enemy :07", Text ("EnemyCount"));
		Assert.Equal ("", Text ("RequiredKills"));

		Run ("set GameController SelectedLevel 2", "load PlayScene", "wait 0.1", "click UIManager ShowEnemyCount 7");
		Assert.Equal ("Rockets Left :8", Text ("MissileCount"));
		Assert.Equal ("Your Kills :00", Text ("EnemyCount"));
		Assert.Equal ("Mission Rquired Kills :  10", Text ("RequiredKills"));
	}

	[Fact]
	public void ResultPanelsComeAfterTheirDelays ()
	{
		// LevelComplete is absent at 1.9 s and under HUD by 2.1 s; GameOver appears only between
		// 2.1 and 2.6 s.
		Run ("load PlayScene", "wait 0.1", "click UIManager LevelCompleted", "click UIManager LevelFailed", "wait 1.9");
		Assert.Null (Host.Find ("LevelComplete(Clone)"));
		Run ("wait 0.2");
		Assert.Same (Host.Find ("HUD").transform, Host.Find ("LevelComplete(Clone)").transform.parent);
		Assert.Null (Host.Find ("GameOver(Clone)"));
		Run ("wait 0.5");
		Assert.NotNull (Host.Find ("GameOver(Clone)"));
		Assert.Equal (2, Count ("[ad] video"));
	}

	[Fact]
	public void PanelButtonsReplayGoHomeAndResume ()
	{
		Run ("load PlayScene", "wait 0.1", "click UIManager PauseBtnPressed");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, Count ("[analytics] Pause  Button / Click / True / 1"));
		Run ("click BaseUI Resume");
		Assert.Null (Host.Find ("Pause(Clone)"));
		Assert.Equal (1f, Time.timeScale);

		Run ("click UIManager PauseBtnPressed", "click BaseUI Replay");
		Assert.Equal (2, Count ("[scene] PlayScene"));
		Assert.Equal (1f, Time.timeScale);
		Run ("click UIManager PauseBtnPressed", "click BaseUI Home");
		Assert.Equal (1, Count ("[scene] MainMenu_KS"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (2, Count ("[ad] video"));
		Assert.Equal (3, Count ("[sound] button_click"));
	}

	[Fact]
	public void BulletHitDamagesTheFighterOnly ()
	{
		Run ("load PlayScene", "wait 0.1", "push Bullet 0 0 10", "wait 0.5");
		// A bullet pushed at 10 along z takes the bar to 0.95 and leaves the hit effect at (5, 0,
		// 15.5).
		Assert.Equal (0.95f, Get<Image> ("HealthBar").fillAmount, 3);
		Assert.Equal (new Vector3 (5, 0, 15.5f).ToString (), Host.Find ("HitEffect(Clone)").transform.position.ToString ());
		Assert.Equal (1, Count ("[sound] hit"));
		Run ("wait 2");
		Assert.Null (Host.Find ("HitEffect(Clone)"));

		// The sideways bullets also sound a hit each, three in all, yet the bar stays full.
		Run ("load PlayScene", "push Bullet 10 0 0", "wait 0.5", "load PlayScene", "push Bullet -10 0 0", "wait 0.5");
		Assert.Equal (3, Count ("[sound] hit"));
		Assert.NotNull (Host.Find ("HitEffect(Clone)"));
		Assert.Equal (1f, Get<Image> ("HealthBar").fillAmount);
	}

	[Fact]
	public void LevelFailsOnceWhenHealthRunsOut ()
	{
		// Three 60-point hits drain the bar to 0, yet only one video ad is logged.
		Run ("load PlayScene", "wait 0.1", "click PlayerCtrl Damage 60", "click PlayerCtrl Damage 60", "click PlayerCtrl Damage 60", "wait 3");
		Assert.Equal (0f, Get<Image> ("HealthBar").fillAmount);
		Assert.Equal (1, Count ("[ad] video"));
	}

	[Fact]
	public void ArmedKickHitsTheNextBallInReach ()
	{
		// Once the kick is armed, a ball pushed at 2 along -z leaves with velocity (0, 10, 48) and
		// spin (0, 10, -10), and the kick disarms.
		Run ("load PlayScene", "click KickRay SetKickActive", "wait 0.5");
		Assert.True (KickRay.IsKick);
		Run ("push Ball 0 0 -2", "wait 1");
		Assert.False (KickRay.IsKick);
		Assert.Equal (new Vector3 (0, 10, 48).ToString (), Get<Rigidbody> ("Ball").velocity.ToString ());
		Assert.Equal (new Vector3 (0, 10, -10).ToString (), Get<Rigidbody> ("Ball").angularVelocity.ToString ());
	}

	[Fact]
	public void UnarmedKickLeavesTheBall ()
	{
		Run ("load PlayScene", "push Ball 0 0 -2", "wait 1");
		// Without the kick armed, the ball keeps its velocity and the game only logs the contact.
		Assert.Equal (new Vector3 (0, 0, -2).ToString (), Get<Rigidbody> ("Ball").velocity.ToString ());
		Assert.Contains ("Collide with : Ball", log.ToString ());
	}

	[Fact]
	public void RopeRayDrawsShortLivedRedLines ()
	{
		Run ("load PlayScene", "wait 1");
		LineRenderer line = Get<LineRenderer> ("New Game Object");
		// A red line from (0.6, 2, 0) to (0.6, 2, 47) is destroyed, with its material, within 0.25
		// s.
		Assert.Equal ("LineRenderer RGBA(1.00, 0.00, 0.00, 1.00) from (0.60, 2.00, 0.00) to (0.60, 2.00, 47.00)", line.ToString ());
		Run ("wait 0.25");
		Assert.True (line.gameObject == null);
		Assert.True (line.material == null);
	}

	[Fact]
	public void DragTurnsTheCameraWithoutRoll ()
	{
		Run ("load PlayScene", "wait 1", "touch 800 400 Began", "touch 900 300 Moved", "wait 0.1");
		// A drag before the pointer-down event leaves the camera still; after it, the drag turns x
		// and y with no roll.
		Assert.Equal (Vector3.zero.ToString (), Host.Find ("MainCamera").transform.eulerAngles.ToString ());
		Run ("click MouseLooking_TC On_ImagePointerDown", "touch 800 400 Began", "touch 900 300 Moved", "touch 1000 200 Moved", "wait 0.1");
		Vector3 euler = Host.Find ("MainCamera").transform.eulerAngles;
		Assert.True (euler.x > 1 && euler.y > 1);
		Assert.Equal (0f, euler.z);
	}

	[Fact]
	public void CanvasTurnsToTheTaggedObjectElseToMainCamera ()
	{
		Run ("load PlayScene", "wait 1.1");
		Assert.Equal (315f, Host.Find ("EnemyCanvas").transform.eulerAngles.y, 1);
		// With no object tagged Nobody, the canvas turns to the main camera instead, reaching
		// 216.87 degrees about y.
		Run ("set CanvasLookAt tag Nobody", "wait 3");
		Assert.Equal (216.87f, Host.Find ("EnemyCanvas").transform.eulerAngles.y, 1);
	}
}
