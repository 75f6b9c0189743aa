using UnityEngine;

public class KickRay : MonoBehaviour
{
	/// <summary>
	/// This is static, so one request is shared by every KickRay. It stays set until a Rigidbody is
	/// actually kicked, even across frames with nothing in range.
	/// </summary>
	public static bool IsKick = false;

	/// <summary>
	/// We use this for optimization
	/// This makes it so the Raycast only detects 
	/// the layer called Kickable
	/// </summary>
	int hitableMask;
	
	void Start()
	{
		hitableMask = LayerMask.GetMask("Kickable");
	}
	
	/// <summary>
	/// The kick sets y to 0.2 without normalising, so looking down along (0,-0.6,0.8) gives an
	/// impulse of (0,10,40).
	/// </summary>
	void Update()
	{
		// Creation of a ray which has an origin (start point) and a direction
		Ray kickRay = new Ray (transform.position, transform.forward);

		RaycastHit hit;

		// If kickRay hits another collider that is within 5 meters and that 
		// collider is on the hitableMask layer, then do what is in the if 
		// statement
		if (Physics.Raycast (kickRay, out hit, 5f, hitableMask))
		{
			// This is to see what object our Raycast has hit.
			Debug.Log ("Collide with : " + hit.collider.name);

			// More debugging, showing the direction of the automatically 
			// generated forward vector.
			Debug.Log ("Ray Direction : " + kickRay.direction);

			// If a kick has been requested, then we can 
			// kick objects associated with collider on hitableMask layer
			if (IsKick)
			{
				// Find the object that has the Rigidbody component
				Rigidbody hitRigidbody = hit.collider.attachedRigidbody;

				// If the object has a rigidbody, then we can kick it!
				if (hitRigidbody)
				{
					// Create a variable called kickVector
					// The x of kickVector is the x of the Raycast direction.
					// The y of kickVector is 0.2f, which lifts the kick slightly.
					// The z of kickVector is the z of the Raycast direction.
					// This vector will describe the direction for our force 
					// later.
					Vector3 kickVector = new Vector3 (kickRay.direction.x, 0.2f, kickRay.direction.z);
					
					// We call the Rigidbody we found earlier
					// We use the AddForce (vector, ForceMode)
					// We multiply the direction of the vector by 50 to get 
					// how much we  want the ball to move and how fast.
					// ForceMode.Impulse causes a sudden force to the object, 
					// as if the object went through an explosion
					hitRigidbody.AddForce(kickVector *50 ,ForceMode.Impulse);

					// The AddTorque adds a rotational impulse to the Rigidbody.
					hitRigidbody.AddTorque(new Vector3(0,1,-1) *10 ,ForceMode.Impulse);

					// This tells our program that we are no longer kicking
					IsKick = false;
				}
			}
		}
	}

	/// <summary>
	/// Sets the kick active.
	/// </summary>
	public void SetKickActive ()
	{
		// This only arms the kick; Update applies it when the ray next finds a Rigidbody on
		// Kickable.
		IsKick = true;
	}
}
