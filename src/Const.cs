using UnityEngine;

public static class Const {

	public static int NoOfLaps = 3;
	public static int NoOfOpponents = 2;
	// The player car's start position and its place in the race, 1 for the lead.
	public static Vector3 positionCar;
	public static int position;
}
