using UnityEngine;


public class Tiling : MonoBehaviour {


	public Renderer rend;
	float offset;
	public float scrollSpeed = 0.6f;
	// Update is called once per frame
	void Update () {
		// Advances per frame, not per second. Wraps from 1 to -1, keeping the offset in [-1, 1).
		offset += scrollSpeed;
		if (offset >= 1f) {
			offset = -1f;
		}
		rend.material.SetTextureOffset ("_MainTex",new Vector2(-offset,0));

	}
}
