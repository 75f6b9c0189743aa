/*
 * Each frame this casts a 200-unit ray forward against the RopeArea layer. The ray starts at a
 * point 0.6 to the side of and 2.0 above the transform. On a hit, a short-lived LineRenderer
 * object is drawn from the ray origin to the hit point. DrawConnectingLines draws the same segment
 * with immediate-mode GL calls using lineMat.
 */
using UnityEngine;

public class RopeRay : MonoBehaviour
{

	public Material lineMat;
	public static bool IsRope = false;
	
	int ropableMask;
	Vector3 rayOrign;
	
	void Start()
	{
		ropableMask = LayerMask.GetMask("RopeArea");
	}
	
	void Update()
	{
		// The ray is built before rayOrign is refreshed below, so it uses the previous frame's
		// origin; on the first frame that origin is Vector3.zero.
		Ray hookingRay = new Ray (rayOrign, transform.forward);
		RaycastHit hit;

		rayOrign = new Vector3 (transform.position.x + 0.6f, transform.position.y + 2.0f, transform.position.z);
		
		if (Physics.Raycast (hookingRay, out hit, 200f, ropableMask))
		{
			DrawLines (hookingRay.origin, hit.point, Color.red);
		}
	}
	
	void DrawConnectingLines (Vector3 sPoint, Vector3 ePoint)
	{		
		GL.PushMatrix();
		GL.Begin(GL.LINES);
		lineMat.SetPass(0);
		GL.Color(new Color (lineMat.color.r, lineMat.color.g, lineMat.color.b, lineMat.color.a));
		GL.Vertex3(sPoint.x, sPoint.y, sPoint.z);
		GL.Vertex3(ePoint.x,ePoint.y,ePoint.z);
		GL.End();
		GL.PopMatrix();
	}
	
	void DrawLines(Vector3 sPosition, Vector3 ePosition, Color color,float duration=0.2f)
	{
		// A new object is created on every frame that hits, and each one lasts only duration
		// seconds.
		GameObject myObject=new GameObject(); // Create an empty game object
		myObject.transform.position = sPosition;
		myObject.AddComponent<LineRenderer>(); // Add the LineRenderer component
		LineRenderer lr = myObject.GetComponent<LineRenderer>();  // Get the LineRenderer component (now attached to the object)
		lr.material = new Material (Shader.Find("Particles/Alpha Blended Premultiply"));
		lr.SetColors(color,color);
		lr.SetWidth(0.05f,0.05f);
		lr.SetPosition(0,sPosition);
		lr.SetPosition(1,ePosition);
		Destroy(myObject,duration);
		// The material created above belongs to this call alone, so it is destroyed along with the
		// object.
		Destroy(lr.material,duration);
	}
}
