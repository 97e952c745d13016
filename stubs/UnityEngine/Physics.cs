// Stand-in for the Unity engine's physics, camera and navigation: sphere colliders, rigidbodies
// with gravity and forces, overlap and ray queries, OnTriggerEnter on both objects when two
// colliders begin to touch, a camera that casts rays through screen points, and a NavMeshAgent
// that drives straight to its destination.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual float Radius { get { return 0f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			angularVelocity += torque / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
		}

		/// <summary>A push away from the point, weakening to nothing at radius (a radius of 0 reaches
		/// everywhere at full force); the point is taken upwardsModifier lower, so bodies are thrown up
		/// as well.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f)
		{
			Vector3 d = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (explosionRadius > 0 && distance > explosionRadius) return;
			AddForce(d.normalized * explosionForce * (explosionRadius > 0 ? 1f - distance / explosionRadius : 1f));
		}

		internal void Integrate(float dt)
		{
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
			float angle = angularVelocity.magnitude * dt * 180f / (float)Math.PI;
			if (angle > 0) transform.rotation = Quaternion.AngleAxis(angle, angularVelocity) * transform.rotation;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			var all = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && !c.destroyed) all.Add((Collider)c);
			return all;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c => Vector3.Distance(c.transform.position, position) <= radius + c.Radius).ToArray();
		}

		/// <summary>The nearest solid collider that the ray enters within maxDistance. Triggers, such as
		/// bullets, and colliders the ray starts inside are passed through.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				// Under Unity's default settings raycasts hit triggers. This stub skips them.
				if (c.isTrigger) continue;
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - c.Radius * c.Radius, disc = b * b - cc;
				if (cc <= 0 || disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				hitInfo = new RaycastHit { collider = c, point = origin + d * t };
			}
			return hitInfo.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				var body = go.GetComponent<Rigidbody>();
				if (body != null && go.activeInHierarchy) body.Integrate(dt);
			}
			List<Collider> all = Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Unity raises OnTriggerEnter only when one of the two colliders is a trigger
					// and one has a Rigidbody. Here any two overlapping colliders under different
					// roots raise it, solid ones included.
					if (a.transform.root == b.transform.root) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.Radius + b.Radius) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					Enter(a, b);
					Enter(b, a);
				}
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			if (self.destroyed || other.destroyed) return;
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour) Engine.Invoke(c, "OnTriggerEnter", new object[] { other });
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float x = (position.x / Screen.width * 2f - 1f) * h * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2f - 1f) * h;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			moving = true;
			// This always reports success, and Move then goes in a straight line, where Unity's
			// agent follows a path on the NavMesh.
			return true;
		}

		public void Stop() { moving = false; }

		internal void Move(float dt)
		{
			if (!moving) return;
			Vector3 d = destination - transform.position;
			if (d == Vector3.zero) { moving = false; return; }
			transform.rotation = Quaternion.LookRotation(d);
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * dt);
		}
	}
}
