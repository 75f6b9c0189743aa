// The host's part: the kept objects and the scenes in build order, each built and wired the way
// its scene file would be.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Boot ()
	{
		// Scenes get indices in the order they are added: MainMenu_KS is 0, MissionSelection 1 (an
		// empty builder), LevelSelection 2, PlayScene 3 and Race 4.
		Host.AddScene ("MainMenu_KS", MainMenu);
		Host.AddScene ("MissionSelection", () => { });
		Host.AddScene ("LevelSelection", LevelSelection);
		Host.AddScene ("PlayScene", PlayScene);
		Host.AddScene ("Race", Race);
		// These objects are built once, before any level, and Build holds back Awake until the
		// whole builder has run.
		Host.Build (() => {
			GameObject kept = Obj ("GameController");
			SoundController sound = kept.AddComponent<SoundController> ();
			// The one-shot button sound and the music play through two separate AudioSources, so
			// giving the music source a new clip leaves one-shot sounds alone.
			sound.audioOthers = kept.AddComponent<AudioSource> ();
			sound.music = Add<AudioSource> ("Music", kept);
			sound.buttonClick = new AudioClip ("button_click");
			sound.inGameMusic = new AudioClip ("in_game_music");
			kept.AddComponent<GameController> ().soundController = sound;
			kept.AddComponent<AdColonyConFig> ().zoneId = "zone_menu";
			Obj ("IntegrationManager", tag: "Admob").AddComponent<IntegrationManager> ();
		});
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default)
	{
		// activeSelf is set before anything is added, and AddComponent skips Awake on inactive
		// objects. A script on an object made inactive here therefore gets no Awake until it is
		// activated.
		GameObject go = new GameObject (name) { activeSelf = active, tag = tag };
		go.transform.position = position;
		// The position given is the world position and parenting leaves it unchanged. A null
		// parent makes a root object, which the next level load destroys unless it is marked kept.
		go.transform.SetParent (parent?.transform, false);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component
	{
		// Add puts each component on its own new object, named and parented as given, and returns
		// the component rather than the object.
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static GameObject Body (string name, string tag, Vector3 position)
	{
		GameObject go = Obj (name, tag: tag, position: position);
		// Body is the only helper that adds a collider. RopeArea's radius is changed afterwards.
		go.AddComponent<SphereCollider> ();
		return go;
	}

	static void MainMenu ()
	{
		GameObject canvas = Obj ("TopBar");
		TopBarUI bar = canvas.AddComponent<TopBarUI> ();
		bar.storeUI = Obj ("StoreUI", canvas, false);
		bar.policypopup = Obj ("PolicyPopup", canvas, false);
		bar.backBtn = Obj ("BackBtn", canvas, false);
		bar.cam = Obj ("MenuCamera");
		bar.totalCash_txt = Add<Text> ("CashText", canvas).gameObject;
		bar.LevelNo = Add<Text> ("LevelNo", canvas);
		bar.LevelNoPro = Add<Image> ("LevelBar", canvas);
		bar.MoreGamesPanel = Obj ("MoreGamesPanel", canvas, false);
		// backMoreGame sits under the inactive MoreGamesPanel, so it stays inactive in the
		// hierarchy until that panel is shown.
		canvas.AddComponent<UIHandler> ().backMoreGame = Obj ("BackMoreGame", bar.MoreGamesPanel);

		GameObject popUp = Obj ("PopUp");
		PopUp popUpScript = popUp.AddComponent<PopUp> ();
		popUpScript.title = Add<Text> ("PopUpTitle", popUp);
		popUpScript.message = Add<Text> ("PopUpMessage", popUp);
		popUpScript.buttonText = Add<Text> ("PopUpButton", popUp);
		// Prefab takes the popup out of the scene. Copies made from bar.popUp get their own
		// children, and their title, message and button fields point at the copy's Text
		// components.
		bar.popUp = Host.Prefab (popUp);

		bar.dailybonus = Obj ("DailyBonus", canvas, false);
		DailyBonusUiController daily = bar.dailybonus.AddComponent<DailyBonusUiController> ();
		daily.RewardImages = new List<Button> ();
		// There are seven amounts for the seven Day buttons: Day i pays RewardAmount[i - 1], so
		// Day3 pays 150.
		daily.RewardAmount = new List<int> { 50, 100, 150, 200, 250, 300, 500 };
		for (int i = 1; i <= 7; i++) {
			Button day = Add<Button> ("Day" + i, bar.dailybonus);
			// Each Day button gets an inactive DayNCollected child and a DayNAmount Text child;
			// Day3, for example, has Day3Collected and Day3Amount.
			Obj ("Day" + i + "Collected", day.gameObject, false);
			Add<Text> ("Day" + i + "Amount", day.gameObject);
			daily.RewardImages.Add (day);
		}
		daily.CoinsEffect = Host.Prefab (Obj ("CoinsEffect"));
		daily.CoinSound = new AudioClip ("coins");
		// DailyBonusCheck refers to the same inactive DailyBonus panel as the top bar.
		Add<CheckDailyBonuns> ("DailyBonusCheck").DailyBonus = bar.dailybonus;

		GameObject alien = Obj ("Alien");
		alien.AddComponent<AlienController> ().animState = alien.AddComponent<Animation> ();
		Add<Rotaion> ("Spinner");
		GameObject background = Obj ("Background");
		background.AddComponent<Tiling> ().rend = background.AddComponent<Renderer> ();
		GameObject form = Obj ("ScoreForm");
		form.AddComponent<WWWFormScore> ().Status = form.AddComponent<Text> ();
	}

	static void LevelSelection ()
	{
		GameObject canvas = Obj ("LevelCanvas");
		LevelUIController levels = canvas.AddComponent<LevelUIController> ();
		levels.stagesArray = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// stagesArray holds the locks, not the buttons: stagesArray[0] is Lock1, a child of
			// the Stage1 button.
			levels.stagesArray [i] = Obj ("Lock" + (i + 1), Add<Button> ("Stage" + (i + 1), canvas).gameObject);
		}
		levels.loadingPanel = Obj ("Loading", canvas, false);
		levels.StoreUI = Obj ("LevelStore", canvas, false);
	}

	static GameObject Panel (string name)
	{
		GameObject panel = Obj (name);
		panel.AddComponent<BaseUI> ();
		// BaseUI panels are kept out of the scene and serve only as templates for copies.
		return Host.Prefab (panel);
	}

	static void PlayScene ()
	{
		// levels[0] is level 1, because KS_Controller reads SelectedLevel - 1; level 2 is a
		// TargetKiller level needing 10 kills.
		Add<KS_Controller> ("KS_Controller").levels = new[] {
			new KS_Controller.Level { type = KS_Controller.LevelTypes.Default, weapons = 3, rockets = 2 },
			new KS_Controller.Level { type = KS_Controller.LevelTypes.TargetKiller, weapons = 4, rockets = 5, requiredKills = 10 }
		};
		GameObject hud = Obj ("HUD");
		UIManager ui = hud.AddComponent<UIManager> ();
		ui.UIParent = hud;
		ui.LevelComppleteUI_Prefab = Panel ("LevelComplete");
		ui.GameOverUI_Prefab = Panel ("GameOver");
		ui.Pause_Prefab = Panel ("Pause");
		ui.missileCount_txt = Add<Text> ("MissileCount", hud);
		ui.weapons_txt = Add<Text> ("Weapons", hud);
		ui.NotEnoughMissile = Obj ("NotEnoughMissile", hud, false);
		// WatchVideo sits under the inactive NotEnoughMissile panel, so it appears only when that
		// panel is shown.
		ui.WatchVideoButton = Add<Button> ("WatchVideo", ui.NotEnoughMissile).gameObject;
		ui.MissileCongstPanel = Obj ("MissileCongrats", hud, false);
		ui.TabButtonPanel = Obj ("TapToStart", hud);
		ui.healthBarImage = Add<Image> ("HealthBar", hud);
		// The timer text sits under an inactive TimerPanel and stays hidden until the panel is
		// activated.
		ui.timeCounterText = Add<Text> ("Timer", Obj ("TimerPanel", hud, false));
		ui.enemiesCountText = Add<Text> ("EnemyCount", hud);
		ui.requiredKillsText = Add<Text> ("RequiredKills", hud);

		// The player stands at z 16 and the vehicle, enemy and bullet at z 12; only the player
		// gets a script here.
		Body ("Player", "FighterPlayer", new Vector3 (5, 0, 16)).AddComponent<PlayerCtrl> ();
		Body ("Vehicle", "VehiclePlayer", new Vector3 (1, 0, 12));
		GameObject enemy = Body ("Enemy", "Enemy", new Vector3 (9, 0, 12));
		// EnemyCanvas is a child at the enemy's own position. The object itself stays Untagged,
		// because the tag assigned here belongs to CanvasLookAt.
		Obj ("EnemyCanvas", enemy, position: enemy.transform.position).AddComponent<CanvasLookAt> ().tag = "FighterPlayer";
		GameObject bullet = Body ("Bullet", "Untagged", new Vector3 (5, 0, 12));
		bullet.AddComponent<Rigidbody> ();
		bullet.AddComponent<AudioSource> ();
		// The hit effect is a prefab kept out of the scene, with two hit clips to choose from.
		DamageEffectManager damage = bullet.AddComponent<DamageEffectManager> ();
		damage.Effect = Host.Prefab (Obj ("HitEffect"));
		damage.HitSounds = new[] { new AudioClip ("hit1"), new AudioClip ("hit2") };

		GameObject cam = Obj ("MainCamera");
		cam.AddComponent<MouseLooking_TC> ().RotateGameObj = cam.transform;
		cam.AddComponent<KickRay> ();
		// KickRay and RopeRay share the camera; the ball and the rope area below are given the
		// Kickable and RopeArea layers by name.
		cam.AddComponent<RopeRay> ().lineMat = new Material (null);
		GameObject ball = Body ("Ball", "Untagged", new Vector3 (0, 0, 6));
		ball.layer = LayerMask.NameToLayer ("Kickable");
		ball.AddComponent<Rigidbody> ();
		GameObject rope = Body ("RopeArea", "Untagged", new Vector3 (0.6f, 2, 50));
		rope.layer = LayerMask.NameToLayer ("RopeArea");
		rope.GetComponent<SphereCollider> ().radius = 3;
	}

	static void Race ()
	{
		calculatePosition race = Add<calculatePosition> ("RaceManager");
		// The four checkpoints mark the corners of a 40 by 40 square: (0,0,0), (40,0,0), (40,0,40)
		// and (0,0,40).
		race.cams = new[] {
			Obj ("Checkpoint1"), Obj ("Checkpoint2", position: new Vector3 (40, 0, 0)),
			Obj ("Checkpoint3", position: new Vector3 (40, 0, 40)), Obj ("Checkpoint4", position: new Vector3 (0, 0, 40))
		};
		GameObject car = Body ("PlayerCar", "Player", Vector3.zero);
		car.AddComponent<Rigidbody> ();
		race.playerCars = new[] { car };
		race.totalAICars = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// The AI cars line up behind the start at x -3, with z -3, -6, -9 and -12.
			race.totalAICars [i] = Obj ("AICar" + (i + 1), position: new Vector3 (-3, 0, -3 * i - 3));
		}
		GameObject menu = Obj ("RaceUI", tag: "menuUI");
		race.positionLabel = Add<Text> ("Position", menu);
		race.lapsLabel = Add<Text> ("Laps", menu);
		race.wrongWay = Add<Text> ("WrongWay", menu);
		race.wrongWayImg = Obj ("WrongWayImage", menu, false);
		// The countdown objects are ordered from Count3 down to Count1.
		race.counterSprites = new[] { Obj ("Count3", menu), Obj ("Count2", menu), Obj ("Count1", menu) };
	}
}
