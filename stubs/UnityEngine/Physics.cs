// Stands in for Unity's 2D physics with plain circles: bodies move by their velocity and bounce off, or pass
// through, the colliders that have no body. Bodies don't touch one another.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		// One physics step of 0.02 s of the force, on a mass of 1.
		public void AddForce(Vector2 force) {
			velocity += force * 0.02f;
		}
	}

	public abstract class Collider2D : Component {
		public bool isTrigger;

		// The distance from the point to the collider, and the direction from the collider to the point.
		internal abstract float Gap(Vector2 point, out Vector2 normal);
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override float Gap(Vector2 point, out Vector2 normal) {
			Vector2 d = point - (Vector2)transform.position;
			normal = d / d.magnitude;
			return d.magnitude - radius;
		}
	}

	public class EdgeCollider2D : Collider2D {
		public Vector2[] points = new Vector2[0];

		internal override float Gap(Vector2 point, out Vector2 normal) {
			float gap = float.MaxValue;
			normal = Vector2.zero;
			for (int i = 0; i + 1 < points.Length; i++) {
				Vector2 a = points[i] + (Vector2)transform.position;
				Vector2 ab = points[i + 1] - points[i];
				Vector2 d = point - (a + ab * Math.Clamp(Vector2.Dot(point - a, ab) / Vector2.Dot(ab, ab), 0f, 1f));
				if (d.magnitude < gap) {
					gap = d.magnitude;
					normal = d / gap;
				}
			}
			return gap;
		}
	}

	public class Collision2D {
		public GameObject gameObject;

		internal Collision2D(GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) {
			return Object.FindObjectsOfType<Collider2D>().Where(c => c.Gap(point, out Vector2 normal) < radius).ToArray();
		}

		// Each body moves in steps shorter than its radius, so that a fast one passes through nothing.
		internal static void Step(float dt) {
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.GetComponent<Rigidbody2D>() == null).ToArray();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				CircleCollider2D own = body.GetComponent<CircleCollider2D>();
				int steps = 1 + (int)(body.velocity.magnitude * dt / own.radius);
				for (int i = 0; i < steps; i++) {
					body.transform.position = (Vector2)body.transform.position + body.velocity * (dt / steps);
					foreach (Collider2D other in colliders) {
						Touch(body, own, other);
					}
				}
			}
		}

		// A solid contact bounces the body and sends OnCollisionEnter2D, a trigger sends OnTriggerEnter2D; both
		// sides get it once a contact. The edge turns back every body, trigger or not.
		static void Touch(Rigidbody2D body, CircleCollider2D own, Collider2D other) {
			if (other.Gap(body.transform.position, out Vector2 normal) >= own.radius) {
				contacts.Remove((own, other));
				return;
			}
			bool solid = other is EdgeCollider2D || !(own.isTrigger || other.isTrigger);
			float speed = Vector2.Dot(body.velocity, normal);
			if (solid && speed < 0f) {
				body.velocity -= normal * (2f * speed);
			}
			if (contacts.Add((own, other))) {
				if (solid) {
					own.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other.gameObject));
					other.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(own.gameObject));
				}
				else {
					own.gameObject.SendMessage("OnTriggerEnter2D", other);
					other.gameObject.SendMessage("OnTriggerEnter2D", own);
				}
			}
		}
	}
}
