/*
 * Reacts to physics collisions: for objects tagged Enemy, FighterPlayer or VehiclePlayer it spawns
 * Effect at the first contact point, removes it after 2 seconds, and plays a random clip from
 * HitSounds. FighterPlayer hits also call Damage(5f) on that object's PlayerCtrl.
 */
using UnityEngine;

public class DamageEffectManager : MonoBehaviour
{
	public float damageValue = 25.00f;
	public GameObject Effect;
	public AudioClip[] HitSounds;

	private AudioSource aSource;
	// Use this for initialization
	void Start ()
	{
		// The AudioSource is taken from the root of this hierarchy, not from this object, so every
		// hit sound plays from the root.
		if (transform.root.GetComponent<AudioSource> ()) 
		{
			aSource = transform.root.GetComponent<AudioSource> ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter(Collision Other)
	{
		ContactPoint contact = Other.contacts[0];
		if (Other.gameObject.tag =="Enemy")
		{
			GameObject hitEffect = Instantiate(Effect, contact.point, Quaternion.identity) as GameObject;
			// Integer Random.Range excludes its upper bound, so any index from 0 to
			// HitSounds.Length - 1 can be picked.
			aSource.PlayOneShot(HitSounds[Random.Range(0,HitSounds.Length)]);
			
			Destroy (hitEffect, 2f);

		}



		if (Other.gameObject.tag == "FighterPlayer") {
			Other.gameObject.GetComponent<PlayerCtrl> ().Damage (5f);

			GameObject hitEffect = Instantiate (Effect, contact.point, Quaternion.identity)as GameObject;
			aSource.PlayOneShot (HitSounds [Random.Range (0, HitSounds.Length)]);
			Destroy (hitEffect, 2f);

		}

		if (Other.gameObject.tag == "VehiclePlayer") {		
			GameObject hitEffect = Instantiate (Effect, contact.point, Quaternion.identity)as GameObject;
			aSource.PlayOneShot (HitSounds [Random.Range (0, HitSounds.Length)]);
			Destroy (hitEffect, 2f);

		}
	}
}
