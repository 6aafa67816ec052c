// Stand-in of the Unity engine: colliders, rays and rigid bodies. Not a physics engine: gravity moves a
// body, a force changes its velocity, and a falling body stops on the top of the first collider under
// it, with no bounce, slide or rotation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		// the unit box under the transform's position, rotation and lossyScale
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, p = transform.position;
				Vector3 min = p, max = p;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = p + transform.Rotate(new Vector3((i & 1) == 0 ? -s.x / 2 : s.x / 2, (i & 2) == 0 ? -s.y / 2 : s.y / 2, (i & 4) == 0 ? -s.z / 2 : s.z / 2));
					min = new Vector3(Mathf.Min(min.x, c.x), Mathf.Min(min.y, c.y), Mathf.Min(min.z, c.z));
					max = new Vector3(Mathf.Max(max.x, c.x), Mathf.Max(max.y, c.y), Mathf.Max(max.z, c.z));
				}
				return new Bounds(min, max);
			}
		}

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

		// the distance along the ray at which it enters the box, or -1
		internal float Cross(Ray ray)
		{
			Vector3 s = transform.lossyScale;
			Vector3 o = Unrotate(ray.origin - transform.position), d = Unrotate(ray.direction);
			float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { Mathf.Abs(s.x) / 2, Mathf.Abs(s.y) / 2, Mathf.Abs(s.z) / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(ds[i]) < 1e-6f) { if (Mathf.Abs(os[i]) > half[i]) return -1; continue; }
				float a = (-half[i] - os[i]) / ds[i], b = (half[i] - os[i]) / ds[i];
				enter = Mathf.Max(enter, Mathf.Min(a, b));
				leave = Mathf.Min(leave, Mathf.Max(a, b));
			}
			return enter <= leave && leave >= 0 ? Mathf.Max(enter, 0) : -1;
		}

		Vector3 Unrotate(Vector3 v)
		{
			Vector3 x = transform.Rotate(new Vector3(1, 0, 0)), y = transform.Rotate(new Vector3(0, 1, 0)), z = transform.Rotate(new Vector3(0, 0, 1));
			return new Vector3(Vector3.Dot(v, x), Vector3.Dot(v, y), Vector3.Dot(v, z));
		}
	}

	public class BoxCollider : Collider { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public float mass = 1;

		// the engine's default force mode: the force acts for one physics step
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity = velocity + force * (Host.Step / mass); }
		/// <summary>
		/// Empty, since no body sleeps in this stub; in Unity it wakes a sleeping body.
		/// </summary>
		public void WakeUp() { }
	}

	public static class Physics
	{
		/// <summary>
		/// A fixed float here, whereas Unity's Physics.gravity is a settable Vector3 property.
		/// </summary>
		public const float Gravity = -9.81f;

		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (Component c in Host.components)
			{
				Collider col = c as Collider;
				if (col == null || !col.Live) continue;
				float d = col.Cross(ray);
				// A ray that starts inside a box is reported at distance 0, whereas Unity skips
				// colliders that contain the ray's origin.
				if (d >= 0 && d <= distance) hits.Add(new RaycastHit { collider = col, distance = d });
			}
			// Sorted nearest first here, whereas Unity returns the hits in no set order.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0) return;
			var bodies = new List<Rigidbody>();
			var colliders = new List<Collider>();
			foreach (Component c in Host.components)
			{
				if (c is Rigidbody && !c.destroyed && c.gameObject.activeInHierarchy) bodies.Add((Rigidbody)c);
				if (c is Collider && ((Collider)c).Live) colliders.Add((Collider)c);
			}
			bodies.Sort((a, b) => Bottom(a).CompareTo(Bottom(b)));
			foreach (Rigidbody body in bodies)
			{
				Vector3 v = body.velocity + new Vector3(0, Gravity * dt, 0);
				if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
				Vector3 move = v * dt;
				Collider own = body.collider;
				if (own != null && own.Live && move.y < 0)
				{
					Bounds b = own.bounds;
					float floor = float.NegativeInfinity;
					foreach (Collider c in colliders)
					{
						if (Host.Within(c.transform, body.transform)) continue;
						Bounds o = c.bounds;
						if (o.min.x < b.max.x - 1e-4f && o.max.x > b.min.x + 1e-4f && o.center.y < b.center.y) floor = Mathf.Max(floor, o.max.y);
					}
					if (b.min.y + move.y < floor) { move.y = Mathf.Min(0, floor - b.min.y); v = Vector3.zero; }
				}
				body.transform.position = body.transform.position + move;
				body.velocity = v;
			}
		}

		static float Bottom(Rigidbody r) { return r.collider != null ? r.collider.bounds.min.y : r.transform.position.y; }
	}
}
