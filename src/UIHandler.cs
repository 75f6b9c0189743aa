/*
 * Holds menu panels and their back buttons for other scripts to toggle. TopBarUI finds this object
 * in Start and hides backMoreGame through it.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour{

	public GameObject mainMenuPanel;
	public GameObject missionSelectionPanel;
	public GameObject vehicleSelectionPanel;
	public GameObject missileScreenUI;
	public GameObject backExitBtn;
	public GameObject backMissionSelectionBtn;
	public GameObject backSpin;
	public GameObject backVehicleScreenBtn;
	public GameObject backMissileScreenBtn;
	public GameObject backInapp;
	public GameObject backMoreGame;

}
