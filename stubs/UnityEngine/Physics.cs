// Stand-in for the Unity engine: colliders, rays, planes and Physics (no physics world: rays hit nothing).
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

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) {}
	}

	public struct LayerMask
	{
		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }

		static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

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

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			m_HasPath = true;
			return true;
		}
	}
}
