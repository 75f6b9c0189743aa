using UnityEngine;

public class PlayerCtrl : MonoBehaviour {

	public float maxHealth = 100;
	public float health = 100;

	/// <summary>
	/// Lowers health and shows it on the health bar. The level fails once, when it reaches 0.
	/// </summary>
	public void Damage (float damage) {
		if (health <= 0) {
			return;
		}
		health = health > damage ? health - damage : 0;
		UIManager ui = Singleton<GameController>.Instance._controller.gameUIManager;
		ui.SetPlayerHealth (health, maxHealth);
		if (health <= 0) {
			ui.LevelFailed ();
		}
	}
}
