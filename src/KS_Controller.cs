/*
 * Holds the settings for each level and registers itself on GameController at Awake, so other
 * scripts reach it through the singleton; each getter reads the entry for the selected level.
 */
using UnityEngine;

public class KS_Controller : MonoBehaviour {

	public enum LevelTypes {
		Default,
		TargetKiller
	}

	[System.Serializable]
	public class Level {
		public LevelTypes type;
		public int weapons;
		public int rockets;
		public int requiredKills;
	}

	public UIManager gameUIManager;
	public int playerKills;
	[Header ("One entry per level, level 1 first")]
	public Level[] levels;

	void Awake () {
		Singleton<GameController>.Instance._controller = this;
	}

	Level CurrentLevel () {
		// SelectedLevel counts from 1, so level 2 reads levels[1].
		return levels [Singleton<GameController>.Instance.SelectedLevel - 1];
	}

	public LevelTypes GetCurrentLevelType () {
		return CurrentLevel ().type;
	}

	public int GetCurrentLevelWeapons () {
		return CurrentLevel ().weapons;
	}

	public int GetCurrentLevelRockets () {
		return CurrentLevel ().rockets;
	}

	public int GetCurrentLevelRquiredKill () {
		return CurrentLevel ().requiredKills;
	}
}
