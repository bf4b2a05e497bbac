// Stand-in for the Unity engine (not Unity itself): plain physics (rigidbodies, sphere and
// capsule overlaps, rays) and the camera, only what the scripts call. See ../shared/STANDIN.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;
		public bool useGravity = true;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode) =>
			velocity += force / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1);
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
		// The segment between the two centres of the collider's ends, in world space.
		internal virtual (Vector3, Vector3) Segment() => (transform.position, transform.position);
	}

	public class SphereCollider : Collider { }

	public class CharacterController : Collider
	{
		public float height = 2;
		public Vector3 center;
		internal override (Vector3, Vector3) Segment()
		{
			Vector3 c = transform.position + center;
			float half = Math.Max(0, height / 2 - radius);
			return (c - Vector3.up * half, c + Vector3.up * half);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		internal float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			if (ray.direction == Vector3.zero) return false;
			foreach (var c in Colliders())
			{
				var (a, b) = c.Segment();
				Vector3 centre = Nearest(a, b, ray.origin + ray.direction * Vector3.Dot((a + b) / 2 - ray.origin, ray.direction));
				float along = Vector3.Dot(centre - ray.origin, ray.direction);
				float side = (ray.origin + ray.direction * along - centre).magnitude;
				if (side > c.radius) continue;
				float d = along - (float)Math.Sqrt(c.radius * c.radius - side * side);
				// In this stub a ray whose origin lies inside a collider hits it at distance 0,
				// whereas Unity's Raycast does not detect colliders that contain its origin.
				if (d < 0) d = 0;
				if (along >= 0 && d <= distance && d < hit.distance)
					hit = new RaycastHit { transform = c.transform, distance = d };
			}
			return hit.transform != null;
		}

		static List<Collider> Colliders() =>
			Player.objects.Where(o => !o.gone).SelectMany(o => o.components.OfType<Collider>()).Where(c => !c.gone).ToList();

		static Vector3 Nearest(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len = Vector3.Dot(ab, ab);
			return len < 1e-8f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
		}

		// After the fixed updates: gravity, drag and motion for every rigidbody, then the
		// collision messages for the collider pairs that began or stopped touching.
		internal static void Step()
		{
			foreach (var body in Player.objects.Where(o => !o.gone).Select(o => o.rigidbody).Where(r => r != null).ToList())
			{
				if (body.useGravity) body.velocity += gravity * Time.fixedDeltaTime;
				body.velocity *= Math.Max(0, 1 - body.drag * Time.fixedDeltaTime);
				body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || a.rigidbody == null && b.rigidbody == null) continue;
					var (a0, a1) = a.Segment();
					var (b0, b1) = b.Segment();
					Vector3 onB = Nearest(b0, b1, (a0 + a1) / 2), onA = Nearest(a0, a1, onB);
					onB = Nearest(b0, b1, onA);
					// Here an overlap only yields messages: bodies are not pushed apart or
					// stopped, and no OnCollisionStay is sent, unlike Unity.
					if ((onA - onB).magnitude < a.radius + b.radius) now.Add((a, b));
				}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnCollisionEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Tell(pair, "OnCollisionExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell((Collider a, Collider b) pair, string message)
		{
			Vector3 va = pair.a.rigidbody?.velocity ?? Vector3.zero, vb = pair.b.rigidbody?.velocity ?? Vector3.zero;
			foreach (var (self, other, v) in new[] { (pair.a, pair.b, va - vb), (pair.b, pair.a, vb - va) })
			{
				if (self.IsGone || other.IsGone) continue;
				var collision = new Collision { gameObject = other.gameObject, relativeVelocity = v };
				foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
					Player.Call(b, message, collision, true);
			}
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main =>
			Player.objects.Where(o => !o.gone && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>
		/// In this stub every ray runs parallel to the camera's forward, shifted 1 unit per 100
		/// pixels from the screen centre, whereas a Unity perspective camera casts rays that spread
		/// out from its position.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray(
			transform.position + transform.right * ((p.x - Screen.width / 2f) / 100) + transform.up * ((p.y - Screen.height / 2f) / 100),
			transform.forward);
	}
}
