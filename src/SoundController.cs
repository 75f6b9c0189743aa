/*
 * Plays the click as a one-shot and, only when music is on, switches the music source to the
 * in-game track.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource audioOthers;
	public AudioSource music;
	public AudioClip buttonClick;
	public AudioClip inGameMusic;

	public void ButtonClick () {
		audioOthers.PlayOneShot (buttonClick);
	}

	public void PlayerInGameSound () {
		if (Constants.isMusicOn ()) {
			music.clip = inGameMusic;
			music.Play ();
		}
	}
}
