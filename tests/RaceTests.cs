/*
 * Drives a loaded Race scene through scripted Run commands (load, push, wait) and checks the lap,
 * position and wrong-way UI, active cars, time scale and saved prefs.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void RaceEndsAfterThreeLapsWithTheFinishPanel ()
	{
		Run ("load Race", "wait 0.1");
		Assert.True (Active ("AICar3") && Active ("AICar4") && !Active ("AICar2") && !Active ("AICar1"));
		Assert.Equal ("0/2", Text ("Laps"));
		// Push vectors used in a repeating cycle after the first push along x.
		string[] turns = { "-10 0 10", "-10 0 -10", "10 0 -10", "10 0 10" };
		Run ("push PlayerCar 10 0 0", "wait 4");
		for (int i = 0; i < 10; i++) {
			Run ("push PlayerCar " + turns [i % 4], "wait 4");
		}
		Assert.Equal ("2/2", Text ("Laps"));
		Assert.Equal ("1", Text ("Position"));
		Assert.Null (Host.Find ("GameFinishPanel(Clone)"));

		// The loop ended at i = 9, whose turn is index 1, so index 2 continues the cycle.
		Run ("push PlayerCar " + turns [2], "wait 4");
		Assert.Equal ("3/2", Text ("Laps"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Same (Host.Find ("RaceUI").transform, Host.Find ("GameFinishPanel(Clone)").transform.parent);
		Assert.Equal (100, PlayerPrefs.GetInt ("PlayerHealth"));
	}

	[Fact]
	public void WrongWayShowsAfterTenSecondsAndClearsGoingForward ()
	{
		// A small negative push along x drives backwards before the waits.
		Run ("load Race", "push PlayerCar -1 0 0", "wait 9");
		Assert.Equal ("", Text ("WrongWay"));
		Run ("wait 2");
		Assert.Equal ("WrongWay", Text ("WrongWay"));
		Assert.True (Active ("WrongWayImage"));
		Run ("push PlayerCar 11 0 0", "wait 0.5");
		Assert.Equal ("", Text ("WrongWay"));
		Assert.False (Active ("WrongWayImage"));
	}
}
