/*
 * Level selection screen. Start reads the unlocked count from GameController and sets the stage
 * objects to match. Play and BackClicked start a coroutine that plays the click sound, waits
 * briefly and loads a scene; Escape returns to mission selection at once.
 */
using UnityEngine;
using System.Collections;

public class LevelUIController : MonoBehaviour
{

	/// <summary>
	/// Read from GameController in Start; stages from this index on stay locked.
	/// </summary>
	private int unlockedLevels = 1;
	public GameObject[] stagesArray;

	public GameObject loadingPanel;
	public GameObject StoreUI;

	// Use this for initialization
	void Start ()
	{
		unlockedLevels = Singleton<GameController>.Instance.GetUnlockLevels ();
		StartCoroutine (InstantiateStages ());
		print ("uk : Level Selection");
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application .LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
		}
	}

	IEnumerator InstantiateStages ()
	{
		Debug.Log ("unlocked stages " + unlockedLevels);
		for (int i = 0; i < stagesArray.Length; i++) {
			// With 3 levels unlocked, indices 0 to 2 hide their stage object and enable the parent
			// Button, and every later index does the reverse. Each stage object needs a parent
			// that carries a UI Button.
			if (i < unlockedLevels) {

				stagesArray [i].SetActive (false);
				stagesArray [i].transform.parent.GetComponent<UnityEngine.UI.Button> ().interactable = true;

			} else {
				stagesArray [i].SetActive (true);
				  stagesArray [i].transform.parent.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			}
		}
		yield return new WaitForSeconds (0.2f);
		
	}

	public void Play()
	{
		GameObject admob = GameObject.FindGameObjectWithTag ("Admob");
		if (admob != null) {
			// The banner is hidden only when an object tagged "Admob" exists.
			admob.SendMessage ("HideBanner");
		}
		StartCoroutine (waitforSound (2));
		loadingPanel.SetActive (true);
	}
    IEnumerator waitforSound(int id)
	{
		if(Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		// The short wait lets the click sound start before the scene changes. An id other than 1,
		// 2 or 3 loads nothing.
		yield return new WaitForSeconds (0.08f);
		
		switch(id)
		{
		case 1: Application.LoadLevel("MissionSelection"); 
			Resources.UnloadUnusedAssets();
			break;
		case 2: 
			Application.LoadLevel("PlayScene"); 
			Resources.UnloadUnusedAssets();
			break;
		case 3: 
			Application.LoadLevel("MainMenu"); 
			Resources.UnloadUnusedAssets();
			break;
		}
	}

	public void BackClicked()
	{
		StartCoroutine (waitforSound (1));
	}

}
