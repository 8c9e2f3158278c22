// Stand-in for the engine's physics (UnityEngine), kept plain: each fixed step a rigidbody moves by
// its velocity (gravity when used, frozen axes kept); overlapping sphere colliders send the trigger
// or collision messages to both objects. There is no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
			}
		}

		/// <summary>Pushes away from the explosion (lowered by upwardsModifier), weaker with distance,
		/// nothing past the radius.</summary>
		public void AddExplosionForce(float power, Vector3 explosionPosition, float radius, float upwardsModifier)
		{
			Vector3 from = explosionPosition - new Vector3(0, upwardsModifier, 0);
			Vector3 offset = position - from;
			float distance = (position - explosionPosition).magnitude;
			if (distance > radius) return;
			AddForce(offset.normalized * power * (1 - distance / radius));
		}

		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			position += velocity * dt;
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.rigidbody) return t.gameObject.rigidbody; return null; }
		}
		/// <summary>
		/// Any collider other than a sphere keeps radius 0 and is dropped by Physics.Colliders. A
		/// box therefore never hits, overlaps or touches, unlike in Unity.
		/// </summary>
		internal virtual float WorldRadius { get { return 0; } }
		internal Vector3 Center { get { return transform.position; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
		}
	}

	/// <summary>Holds its size only; the plain physics here works on spheres.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders(int layerMask)
		{
			return Host.components.OfType<Collider>()
				.Where(c => !c.destroyed && c.enabled && c.gameObject.live && c.WorldRadius > 0 && ((1 << c.gameObject.layer) & layerMask) != 0).ToList();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			return Colliders(layerMask).Where(c => (c.Center - position).magnitude < radius + c.WorldRadius).ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 oc = origin - c.Center;
				float r = c.WorldRadius, b = Vector3.Dot(oc, d), q = Vector3.Dot(oc, oc) - r * r;
				if (q <= 0 || b * b - q < 0) continue;
				float t = -b - Mathf.Sqrt(b * b - q);
				if (t < 0 || t > maxDistance || t >= nearest) continue;
				nearest = t;
				Vector3 point = origin + d * t;
				hitInfo = new RaycastHit { point = point, distance = t, collider = c, normal = (point - c.Center).normalized };
			}
			return hitInfo.collider != null;
		}

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody rb in Host.components.OfType<Rigidbody>().Where(r => !r.destroyed && r.gameObject.live).ToList()) rb.Step(dt);

			List<Collider> colliders = Colliders(-1);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if ((a.Center - b.Center).magnitude < a.WorldRadius + b.WorldRadius) now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p)).ToList())
				if (!a.destroyed && !b.destroyed) Send(a, b, "Exit");
			foreach ((Collider a, Collider b) in now)
				Send(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
			touching = now;
		}

		static void Send(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				// Messages go only to each collider's own object, unlike Unity, which also sends
				// them to the object of the attached rigidbody.
				a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				a.gameObject.SendMessage("OnCollision" + phase, Hit(a, b), SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnCollision" + phase, Hit(b, a), SendMessageOptions.DontRequireReceiver);
			}
		}

		static Collision Hit(Collider self, Collider other)
		{
			Vector3 normal = (self.Center - other.Center).normalized;
			return new Collision { collider = other, contacts = new[] { new ContactPoint { normal = normal, point = other.Center + normal * other.WorldRadius } } };
		}

		internal static void Reset() { touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }
	}
}
