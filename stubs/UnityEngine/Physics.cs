// Stands in for the Unity engine, which is not part of this project: rays against sphere colliders,
// rigidbodies, the character controller and the navigation agent, in the plainest form the game's
// scripts can run on. Every collider is a sphere round its transform's position; the only ground is
// the plane y = 0.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest collider of an active object that the ray enters; a ray that starts inside a sphere does not hit it.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (Collider c in GameObject.Active<Collider>())
			{
				Vector3 o = ray.origin - c.transform.position;
				float b = Vector3.Dot(o, ray.direction), q = Vector3.Dot(o, o) - c.radius * c.radius, d = b * b - q;
				float t = -b - System.MathF.Sqrt(d);
				if (q <= 0 || d < 0 || t < 0 || (hit.collider != null && t >= hit.distance)) continue;
				hit.collider = c;
				hit.distance = t;
				hit.point = ray.origin + ray.direction * t;
				hit.normal = (hit.point - c.transform.position).normalized;
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider { }

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			p.y = Mathf.Max(p.y, 0);
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce (Vector3 force) { velocity = velocity + force / mass; }
	}

	// Moves its object straight toward the destination each frame and stops within stoppingDistance.
	public class NavMeshAgent : Component
	{
		public float stoppingDistance, speed = 3.5f;
		public Vector3 destination;
		bool hasPath;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}

		internal void Move ()
		{
			Vector3 way = destination - transform.position;
			if (hasPath && way.magnitude > stoppingDistance)
				transform.position = transform.position + way.normalized * Mathf.Min(speed * Time.deltaTime, way.magnitude - stoppingDistance);
		}
	}
}
