/*
 * Button handlers for a popup panel. Each plays the click sound when sound is on and a sound
 * controller exists, then sets Time.timeScale back to 1 so play does not stay frozen.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {

	public void Replay()
	{
		
		if(Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		
        Time.timeScale = 1f;
		// Reloads the scene that is loaded now. The integration call below still runs after
		// LoadLevel returns.
		Application .LoadLevel(Application.loadedLevel);

		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.ReplayButton();
		}
	}
	public void Home()
	{
		
		if(Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
        Time.timeScale = 1f;
		Application .LoadLevel("MainMenu_KS");
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.HomeButton();
		}
	    
	}
	public void Resume()
	{
		if(Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		Time.timeScale = 1f;
		// Resume only removes this panel; the current scene keeps running.
		Destroy (this.gameObject);
	}
}
