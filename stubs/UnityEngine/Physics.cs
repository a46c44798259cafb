// Stand-in for the Unity engine: colliders, rays, planes and Physics (no physics world: rays hit nothing; contacts by distance).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
	}

	public class MeshCollider : Collider {}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		Vector3 m_Origin, m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin { get { return m_Origin; } }
		public Vector3 direction { get { return m_Direction; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
	}

	public struct Plane
	{
		Vector3 m_Normal;
		float m_Distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			m_Normal = inNormal.normalized;
			m_Distance = -Vector3.Dot(m_Normal, inPoint);
		}

		public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(m_Normal, point) + m_Distance; }

		public bool Raycast(Ray ray, out float enter)
		{
			float a = Vector3.Dot(ray.direction, m_Normal);
			float num = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
			if (Mathf.Approximately(a, 0f)) { enter = 0f; return false; }
			enter = num / a;
			return enter > 0f;
		}
	}

	public static class GeometryUtility
	{
		// The six planes of a camera's view (left, right, bottom, top, near, far), normals pointing inside.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Transform t = camera.transform;
			Vector3 p = t.position, f = t.forward, r = t.right, u = t.up;
			Plane[] planes = new Plane[6];
			if (camera.orthographic)
			{
				float h = camera.orthographicSize, w = h * camera.aspect;
				planes[0] = new Plane(r, p - r * w);
				planes[1] = new Plane(-r, p + r * w);
				planes[2] = new Plane(u, p - u * h);
				planes[3] = new Plane(-u, p + u * h);
			}
			else
			{
				float tv = (float)System.Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), th = tv * camera.aspect;
				planes[0] = new Plane(r + f * th, p);
				planes[1] = new Plane(-r + f * th, p);
				planes[2] = new Plane(u + f * tv, p);
				planes[3] = new Plane(-u + f * tv, p);
			}
			planes[4] = new Plane(f, p + f * camera.nearClipPlane);
			planes[5] = new Plane(-f, p + f * camera.farClipPlane);
			return planes;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }

		public static bool Raycast(Ray ray, float distance, int layerMask) { return false; }

		// Colliders whose object's position lies within the sphere (a sphere collider's radius counts).
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in EngineHost.FindAll(typeof(Collider)))
			{
				Collider col = (Collider)c;
				if (!col.enabled) continue;
				SphereCollider s = col as SphereCollider;
				float r = radius + (s != null ? s.radius : 0f);
				if ((col.transform.position - position).sqrMagnitude <= r * r) list.Add(col);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Does nothing, so Step goes on reporting contacts between the two colliders, unlike
		/// Unity, where an ignored pair no longer collides.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) {}

		// Contacts, by distance only: each collider is an upright segment (a capsule's axis; a point for other shapes)
		// with a radius. A touch that begins sends OnCollisionEnter(Collision) to an object with a handler, or
		// OnTriggerEnter(Collider) when either collider is a trigger; OnTriggerExit when it ends.
		static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Only the two enter messages and OnTriggerExit are ever sent, never OnCollisionStay,
		/// OnCollisionExit or OnTriggerStay, which Unity sends. An object gets none of them unless
		/// one of its behaviours has OnCollisionEnter or OnTriggerEnter.
		/// </summary>
		internal static void Step()
		{
			List<Collider> all = new List<Collider>();
			foreach (Component c in EngineHost.FindAll(typeof(Collider)))
				if (((Collider)c).enabled) all.Add((Collider)c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all)
			{
				bool collide = Handles(a.gameObject, "OnCollisionEnter"), trigger = Handles(a.gameObject, "OnTriggerEnter");
				if (!collide && !trigger) continue;
				foreach (Collider b in all)
				{
					if (b.gameObject == a.gameObject || !Touch(a, b)) continue;
					now.Add((a, b));
					if (s_Touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) { if (trigger) EngineHost.Send(a.gameObject, "OnTriggerEnter", b, false); }
					else if (collide) EngineHost.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject }, false);
				}
			}
			foreach ((Collider, Collider) pair in s_Touching)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1 != null && pair.Item1.gameObject.activeInHierarchy)
					EngineHost.Send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2, false);
			s_Touching = now;
		}

		static bool Handles(GameObject go, string method)
		{
			foreach (Component c in go.GetComponents<MonoBehaviour>())
				if (EngineHost.FindMethod(c.GetType(), method) != null) return true;
			return false;
		}

		static bool Touch(Collider a, Collider b)
		{
			float ra, rb, alo, ahi, blo, bhi;
			Vector3 pa = Shape(a, out ra, out alo, out ahi), pb = Shape(b, out rb, out blo, out bhi);
			float dx = pa.x - pb.x, dz = pa.z - pb.z, dy = System.Math.Max(0f, System.Math.Max(blo - ahi, alo - bhi));
			return dx * dx + dz * dz + dy * dy <= (ra + rb) * (ra + rb);
		}

		static Vector3 Shape(Collider c, out float radius, out float low, out float high)
		{
			Vector3 p = c.transform.position;
			float half = 0f;
			radius = 0.5f;
			SphereCollider s = c as SphereCollider;
			CapsuleCollider k = c as CapsuleCollider;
			BoxCollider b = c as BoxCollider;
			// The center is added as a world-space offset, and radius, height and size ignore the
			// transform's rotation and scale, unlike Unity, which places and sizes a collider in
			// its object's local space.
			if (s != null) { p += s.center; radius = s.radius; }
			if (k != null) { p += k.center; radius = k.radius; half = System.Math.Max(0f, k.height * 0.5f - k.radius); }
			if (b != null) { p += b.center; radius = System.Math.Max(b.size.x, b.size.z) * 0.5f; half = System.Math.Max(0f, b.size.y * 0.5f - radius); }
			low = p.y - half;
			high = p.y + half;
			return p;
		}
	}

	public struct LayerMask
	{
		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }

		static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		/// <summary>
		/// A name no layer has is added as a new layer and its index returned, unlike Unity, which
		/// returns -1 for an unknown name; this gives -1 only once 32 names are kept.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int i = s_Names.IndexOf(layerName);
			if (i >= 0) return i;
			if (s_Names.Count >= 32) return -1;
			s_Names.Add(layerName);
			return s_Names.Count - 1;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 m_Destination;
		bool m_HasPath;

		public bool hasPath { get { return m_HasPath; } }

		public float speed = 3.5f;

		// No navigation mesh: the agent goes straight, a frame's way each time it is given its destination (its
		// callers give it every frame), and has no path left once it stands there.
		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			Vector3 way = target - transform.position;
			float step = speed * Time.deltaTime;
			m_HasPath = way.magnitude > step;
			transform.position = m_HasPath ? transform.position + way * (step / way.magnitude) : target;
			return true;
		}
	}
}
