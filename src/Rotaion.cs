/*
 * Spins its object about its local Y axis at speed degrees per second.
 */
using UnityEngine;

public class Rotaion : MonoBehaviour {

	public float speed = 250;
	void Start () {
		
	}
	
	void Update () {
		transform.Rotate (Vector3.up * Time.deltaTime * speed);
	}
}
