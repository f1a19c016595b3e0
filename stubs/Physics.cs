// Stand-in for Unity's physics and camera: plain motion, overlap tests and an orthographic ray.
// No rebounds, no rotation physics, and colliders ignore the transform's rotation and scale.
using System;

namespace UnityEngine
{
	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		// VelocityChange, the only mode that the scripts use, adds to the velocity as it is.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force;
		}

		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		internal Vector3 Centre { get { return transform.position + center; } }
		internal abstract Vector3 HalfSize { get; }

		internal bool Overlaps(Collider other)
		{
			SphereCollider s = this as SphereCollider, t = other as SphereCollider;
			if (s != null && t != null) return Distance(Centre, t.Centre, Vector3.zero) < s.radius + t.radius;
			if (s != null) return Distance(Centre, other.Centre, other.HalfSize) < s.radius;
			if (t != null) return Distance(t.Centre, Centre, HalfSize) < t.radius;
			Vector3 d = Centre - other.Centre, h = HalfSize + other.HalfSize;
			return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
		}

		// Distance from a point to a box given by its centre and half size.
		static float Distance(Vector3 p, Vector3 c, Vector3 h)
		{
			float dx = Math.Max(Math.Abs(p.x - c.x) - h.x, 0);
			float dy = Math.Max(Math.Abs(p.y - c.y) - h.y, 0);
			float dz = Math.Max(Math.Abs(p.z - c.z) - h.z, 0);
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		internal bool Contains(float x, float y)
		{
			Vector3 c = Centre, h = HalfSize;
			return Math.Abs(x - c.x) <= h.x && Math.Abs(y - c.y) <= h.y;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, radius, radius); } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collision(Collider collider) { this.collider = collider; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>
		/// Rays run along +z, as from an orthographic camera: the first collider in front of the
		/// origin whose x and y span holds the ray is hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (Collider c in Engine.Colliders()) {
				float front = c.Centre.z - c.HalfSize.z;
				if (c.Contains(ray.origin.x, ray.origin.y) && front >= ray.origin.z
					&& (hit.collider == null || front < hit.point.z)) {
					hit.collider = c;
					hit.point = new Vector3(ray.origin.x, ray.origin.y, front);
				}
			}
			return hit.collider != null;
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			switch (layerName) {
			case "Default": return 0;
			case "NoHit": return Engine.NoHitLayer;
			default: return -1;
			}
		}
	}

	/// <summary>
	/// An orthographic camera: orthographicSize is half the view's height in world units.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public int pixelWidth = 960;
		public int pixelHeight = 640;

		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.objects) {
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) {
						return go.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / pixelHeight;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - pixelWidth / 2f) * unit, p.y + (position.y - pixelHeight / 2f) * unit, p.z), new Vector3(0, 0, 1));
		}
	}
}
