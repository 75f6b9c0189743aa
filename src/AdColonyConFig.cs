/*
 * On Awake the component stores itself statically and shows video ads for zoneId.
 */
using UnityEngine;

public class AdColonyConFig : MonoBehaviour {

	public static AdColonyConFig instance;
	public string zoneId;

	void Awake () {
		instance = this;
	}

	public void PlayAdColonyVideo () {
		AdColony.ShowVideoAd (zoneId);
	}
}
