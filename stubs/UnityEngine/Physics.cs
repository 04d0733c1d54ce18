// Stand-in for the Unity engine: colliders, rigidbodies and the raycast. No physics moves anything.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// An axis-aligned box of size around its transform's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class CapsuleCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float brakeTorque;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// The nearest enabled BoxCollider of an active object along the ray; a box that holds the origin is skipped.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction / direction.magnitude;
			foreach (GameObject go in Engine.scene.Where (g => g.activeInHierarchy)) {
				// Only BoxColliders are tested here, and their size ignores the transform's scale,
				// unlike Unity, where Raycast tests every collider type against its scaled bounds.
				foreach (BoxCollider box in go.components.OfType<BoxCollider> ().Where (b => b.enabled)) {
					Vector3 min = go.transform.position - box.size / 2, max = go.transform.position + box.size / 2;
					float enter = 0, exit = maxDistance;
					Vector3 normal = Vector3.zero;
					bool inside = true;
					for (int a = 0; a < 3 && enter <= exit; a++) {
						inside &= origin [a] >= min [a] && origin [a] <= max [a];
						if (Math.Abs (d [a]) < 1e-6f) {
							if (origin [a] < min [a] || origin [a] > max [a]) enter = float.MaxValue;
							continue;
						}
						float t1 = (min [a] - origin [a]) / d [a], t2 = (max [a] - origin [a]) / d [a];
						if (Math.Min (t1, t2) > enter) {
							enter = Math.Min (t1, t2);
							normal = Vector3.zero;
							normal [a] = d [a] > 0 ? -1 : 1;
						}
						exit = Math.Min (exit, Math.Max (t1, t2));
					}
					if (inside || enter > exit || (hitInfo.collider != null && enter >= hitInfo.distance)) continue;
					hitInfo = new RaycastHit { collider = box, point = origin + d * enter, normal = normal, distance = enter };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
