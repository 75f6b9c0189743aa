/*
 * Shared game state reached through Singleton<GameController>.Instance: the chosen robot, mission
 * and level, plus the sound and gameplay controllers. Level progress is stored for each mission
 * under the mission number followed by "_".
 */
using UnityEngine;

public class GameController : Singleton<GameController> {

	public int SelectedRobot;
	public int SelectedMission = 1;
	public int SelectedLevel=1;
	public SoundController soundController;
	public bool isGameCompleted;
	public int cameFromLevelCompleted;
	public KS_Controller _controller;
	public KS_GamePlayController _GamePlayController;
	public Smooth_Follow smoothFollow;

	public void MissionUnLock()
	{
		if (Singleton<GameController>.Instance.SelectedMission == 1) {
			PlayerPrefs.SetInt ("Mission_1", 0);
		} else if (Singleton<GameController>.Instance.SelectedMission == 2) {
			PlayerPrefs.SetInt ("Mission_2", 0);
		}
	}
	// For Levels UnLock
	public int GetUnlockLevels()
	{
	    // The default is 1, so a mission with nothing stored has only its first level open.
	    int levelunlock = PlayerPrefs.GetInt  (SelectedMission +"_",1);
		print ("levels unlock :" + levelunlock);
		return levelunlock;
	}
	public void SetUnlockLevels()
	{
		// Advances only when the level just played is the highest unlocked one, and never past 10.
		// Example: in mission 2 with 3 levels unlocked, finishing level 3 stores 4 under "2_".
		if (SelectedLevel == GetUnlockLevels ()) {
			int levelunlock = GetUnlockLevels ();
			if (levelunlock != 10) {
				levelunlock++;
				PlayerPrefs.SetInt (SelectedMission + "_", levelunlock);
				print ("Total Levels Unlock = " + GetUnlockLevels ());
			}
		}
	}
}
