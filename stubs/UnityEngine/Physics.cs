// Stand-in for Unity's 2D and 3D physics and its orthographic camera: bodies move by their velocity with no gravity or
// collision response, colliders are the unit box of their object's position and scale, rays hit the nearest box, and
// trigger overlaps send OnTriggerEnter2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { VelocityChange }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		internal Vector2? target;

		// A force on a body of mass 1 over this step.
		public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
		public void MovePosition(Vector2 position) { target = position; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }

		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			velocity += (transform.position - position).normalized * force;
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics2D
	{
		internal static readonly HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			float t;
			hit.collider = Physics.nearest<Collider2D>(origin, direction, distance, layerMask, 2, out t);
			if (hit) hit.point = origin + direction.normalized * t;
			return hit;
		}

		/// <summary>
		/// Moves the bodies by one step of Time.deltaTime, then sends OnTriggerEnter2D for each new overlap with a trigger.
		/// </summary>
		internal static void step()
		{
			foreach (var b in Engine.all<Rigidbody2D>())
			{
				if (b.target != null) b.transform.position = new Vector3(b.target.Value.x, b.target.Value.y, b.transform.position.z);
				else if (!b.isKinematic) b.transform.position += (Vector3)b.velocity * Time.deltaTime;
				b.target = null;
			}
			foreach (var b in Engine.all<Rigidbody>()) b.transform.position += b.velocity * Time.deltaTime;

			var colliders = Engine.all<Collider2D>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					var pair = Tuple.Create(a, b);
					if (!a || !b || !(a.isTrigger || b.isTrigger) || !overlap(a.transform, b.transform))
					{
						contacts.Remove(pair);
					}
					else if (contacts.Add(pair))
					{
						Engine.send(a.gameObject, "OnTriggerEnter2D", b);
						Engine.send(b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			}
		}

		static bool overlap(Transform a, Transform b)
		{
			Vector3 d = a.position - b.position, s = a.lossyScale, t = b.lossyScale;
			return Math.Abs(d.x) * 2 < Math.Abs(s.x) + Math.Abs(t.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y) + Math.Abs(t.y);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			float t;
			hitInfo = new RaycastHit { collider = nearest<Collider>(origin, direction, maxDistance, ~0, 3, out t) };
			if (hitInfo.collider == null) return false;
			hitInfo.point = origin + direction.normalized * t;
			return true;
		}

		/// <summary>
		/// The collider of a layer in the mask that the ray enters first, and how far along the ray; null for none.
		/// </summary>
		internal static T nearest<T>(Vector3 origin, Vector3 direction, float distance, int layerMask, int dimensions, out float at) where T : Component
		{
			T found = null;
			at = 0;
			foreach (var c in Engine.all<T>())
			{
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				float t = cast(origin, direction, distance, c.transform, dimensions);
				if (t >= 0 && (found == null || t < at))
				{
					found = c;
					at = t;
				}
			}
			return found;
		}

		/// <summary>
		/// How far along the ray the box of the transform is entered, or -1 for a miss. A 2D ray that starts inside a
		/// box hits it where it starts; a 3D ray passes it by, as in Unity.
		/// </summary>
		internal static float cast(Vector3 origin, Vector3 direction, float distance, Transform box, int dimensions)
		{
			Vector3 d = direction.normalized, centre = box.position, size = box.lossyScale;
			float enter = float.NegativeInfinity, exit = distance;
			for (int i = 0; i < dimensions; i++)
			{
				float min = centre[i] - Math.Abs(size[i]) / 2, max = centre[i] + Math.Abs(size[i]) / 2;
				if (d[i] == 0)
				{
					if (origin[i] < min || origin[i] > max) return -1;
					continue;
				}
				float t1 = (min - origin[i]) / d[i], t2 = (max - origin[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (enter > exit || exit < 0 || (enter < 0 && dimensions == 3)) return -1;
			return Math.Max(enter, 0);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (var c in Engine.all<Camera>()) return c;
				return null;
			}
		}

		/// <summary>
		/// Orthographic: orthographicSize is half the screen's height in world units; z is the camera's.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z);
		}
	}
}
