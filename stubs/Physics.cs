// Stand-in for the Unity engine's physics and navigation, kept plain: colliders are spheres, bodies
// move by their velocity, a wheel rolls its parent's body forward, an agent walks straight to its
// destination.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// A sphere of the given radius around its object's position.
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	/// <summary>
	/// Joined to the Rigidbody of its parent: torque over radius and mass changes the body's
	/// forward speed, and rpm follows that speed.
	/// </summary>
	public class WheelCollider : Collider {
		public float motorTorque, brakeTorque, steerAngle, rpm;

		internal void Roll (float deltaTime) {
			Rigidbody body = transform.parent == null ? null : transform.parent.GetComponent<Rigidbody> ();
			if (body == null) {
				return;
			}
			Vector3 forward = body.transform.forward;
			float before = Vector3.Dot (body.velocity, forward);
			float speed = before + motorTorque / radius / body.mass * deltaTime;
			if (speed > 0) {
				// Brakes slow the wheel down to a stop, never into reverse.
				speed = System.Math.Max (0, speed - brakeTorque / radius / body.mass * deltaTime);
			}
			body.velocity += forward * (speed - before);
			rpm = speed / (2 * Mathf.PI * radius) * 60;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, centerOfMass;
		public float drag, mass = 1;
	}

	/// <summary>
	/// Walks its object straight to the destination at speed units a second.
	/// </summary>
	public class NavMeshAgent : Component {
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}

		internal void Walk (float deltaTime) {
			if (destination == null) {
				return;
			}
			Vector3 way = destination.Value - transform.position;
			float step = speed * deltaTime;
			transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// <summary>
		/// The nearest active collider along the ray within maxDistance, passing over one that holds
		/// the origin.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 along = direction.normalized;
			foreach (Collider collider in Engine.Live<Collider> ()) {
				Vector3 toCentre = collider.transform.position - origin;
				float ahead = Vector3.Dot (toCentre, along);
				float offRay = Vector3.Dot (toCentre, toCentre) - ahead * ahead;
				float radius = collider.radius * collider.radius;
				if (toCentre.magnitude <= collider.radius || offRay > radius) {
					continue;
				}
				float distance = ahead - (float)System.Math.Sqrt (radius - offRay);
				if (distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance)) {
					hitInfo = new RaycastHit { collider = collider, distance = distance };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Wheels drive their bodies, bodies move and slow by their drag, agents walk, and two
		/// colliders that begin to overlap are each sent OnCollisionEnter.
		/// </summary>
		internal static void Step (float deltaTime) {
			foreach (WheelCollider wheel in Engine.Live<WheelCollider> ()) {
				wheel.Roll (deltaTime);
			}
			foreach (Rigidbody body in Engine.Live<Rigidbody> ()) {
				body.velocity = body.velocity * Mathf.Clamp01 (1 - body.drag * deltaTime);
				body.transform.position += body.velocity * deltaTime;
			}
			foreach (NavMeshAgent agent in Engine.Live<NavMeshAgent> ()) {
				agent.Walk (deltaTime);
			}
			List<Collider> colliders = Engine.Live<Collider> ();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius) {
						continue;
					}
					overlapping.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			touching = overlapping;
		}
	}
}
