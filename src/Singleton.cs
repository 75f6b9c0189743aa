using UnityEngine;

/// <summary>
/// Instance is the live T in the scene, looked up once and again only after it is destroyed.
/// Its object is kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
			}
			return instance;
		}
	}

	protected virtual void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
