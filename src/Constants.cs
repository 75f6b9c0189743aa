/*
 * Static helpers that keep settings and counters in PlayerPrefs. The sound and music flags count
 * as on when the stored value is 0, which is also the default. The missile, cash and score setters
 * add the given amount to the stored total and clamp the result at 0.
 */
using UnityEngine;

public static class Constants
{
	public static bool isSoundOn()
	{
		if(PlayerPrefs.GetInt("sound",0)==0)
			return true;
		else
			return false;
	}
	public static bool isMusicOn()
	{
		if(PlayerPrefs.GetInt("music",0)==0)
			return true;
		else
			return false;
	}
	public static void setMusic(int val)
	{
		PlayerPrefs.SetInt("music",val);
	}
   public static void setSound(int val)
	{
		PlayerPrefs.SetInt ("sound", val);
	}

	public static int GetTotalMissile()
	{
		return PlayerPrefs.GetInt ("TotalMissile", 3);
	}
	public static void SetTotalMissile(int val)
	{
		// Example: with the default 3 missiles, SetTotalMissile(-5) gives -2, which is clamped and
		// stored as 0.
		int totalMissile = GetTotalMissile () + val;
		if (totalMissile <= 0) {
			totalMissile = 0;
		}
		PlayerPrefs.SetInt ("TotalMissile", totalMissile);
	}

	public static int GetTotalCash()
	{
		return PlayerPrefs.GetInt ("TotalCash", 0);
	}
	public static void SetTotalCash(int val)
	{
		int totalCash = GetTotalCash () + val;
		if (totalCash <= 0) {
			totalCash = 0;
		}
		PlayerPrefs.SetInt ("TotalCash", totalCash);
	}

	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt ("TotalCash", 0);
	}

	public static void SetTotalScore(int val)
	{
		int totalScore = GetTotalScore () + val;
		if (totalScore <= 0) { 
			totalScore = 0;
		}
		PlayerPrefs.SetInt ("TotalCash", totalScore);
	}
}
