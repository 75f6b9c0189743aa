/*
 * Every three seconds, after a one-second delay, turns this object to face the object with the
 * given tag, falling back to an object named MainCamera when no tag is set or none is found.
 */
using UnityEngine;

public class CanvasLookAt : MonoBehaviour {

	public string tag ;
	// Use this for initialization
	void Start () {

		InvokeRepeating("RotateThisCanvas",1,3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void RotateThisCanvas()
	{
		if(tag !=null && GameObject.FindWithTag(tag)!=null)
		{
			Transform target = GameObject.FindWithTag(tag).transform;
			this.gameObject.transform.LookAt(target.position);
		}
		else
		{
			if(GameObject.Find("MainCamera")!=null)
			{
				Transform target = GameObject.Find("MainCamera").transform;
				this.gameObject.transform.LookAt(target.position);
			}
		}
	}
}
