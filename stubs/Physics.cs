// Stand-in for the Unity engine (UnityEngine): sphere colliders, rigidbodies that move by their
// velocity (no gravity), ray casts and collision-enter messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody {
			get { return GetComponent<Rigidbody> (); }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity, angularVelocity;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + force * (mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass;
		}

		public void AddTorque (Vector3 torque, ForceMode mode)
		{
			// Torque is divided by mass here; Unity scales it by the inverse inertia tensor.
			angularVelocity = angularVelocity + torque * (mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass;
		}

		public override string ToString ()
		{
			return "Rigidbody velocity " + velocity + " spin " + angularVelocity;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default" };

		/// <summary>
		/// Layers are numbered in the order their names are first asked for.
		/// </summary>
		public static int NameToLayer (string layerName)
		{
			// An unknown name gets the next number here; Unity gives -1 for a layer that is not
			// defined.
			if (!names.Contains (layerName)) {
				names.Add (layerName);
			}
			return names.IndexOf (layerName);
		}

		public static int GetMask (params string[] layerNames)
		{
			return layerNames.Aggregate (0, (mask, n) => mask | 1 << NameToLayer (n));
		}
	}

	public static class Physics
	{
		internal static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)> ();

		static List<SphereCollider> Colliders ()
		{
			return GameObject.scene.Where (go => go.activeInHierarchy).SelectMany (go => go.components).OfType<SphereCollider> ().ToList ();
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (SphereCollider c in Colliders ().Where (c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				Vector3 oc = ray.origin - c.transform.position;
				float b = Vector3.Dot (oc, ray.direction);
				float disc = b * b - Vector3.Dot (oc, oc) + c.radius * c.radius;
				if (disc < 0) {
					continue;
				}
				float t = -b - (float)Math.Sqrt (disc);
				// A ray starting inside a sphere hits its far side here; Unity's Raycast ignores a
				// collider the ray starts inside.
				if (t < 0) {
					t = -b + (float)Math.Sqrt (disc);
				}
				if (t >= 0 && t <= maxDistance && t < hitInfo.distance) {
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Moves each rigidbody by its velocity, then sends OnCollisionEnter to both objects of
		/// each pair that starts to overlap.
		/// </summary>
		internal static void Simulate ()
		{
			List<SphereCollider> colliders = Colliders ();
			foreach (Rigidbody body in colliders.Select (c => c.attachedRigidbody).Where (b => b != null).Distinct ()) {
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			var now = new HashSet<(SphereCollider, SphereCollider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					SphereCollider a = colliders [i], b = colliders [j];
					// Overlapping bodies are not pushed apart and keep their velocities, unlike
					// Unity, which resolves the contact.
					if ((a.attachedRigidbody || b.attachedRigidbody) && a.gameObject != b.gameObject
						&& Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius) {
						now.Add ((a, b));
						if (!touching.Contains ((a, b))) {
							Vector3 point = (a.transform.position + b.transform.position) / 2;
							Hit (a, b, point);
							Hit (b, a, point);
						}
					}
				}
			}
			touching = now;
		}

		static void Hit (Collider self, Collider other, Vector3 point)
		{
			var collision = new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point } } };
			foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				Host.Call (mb, "OnCollisionEnter", collision);
			}
		}
	}
}
