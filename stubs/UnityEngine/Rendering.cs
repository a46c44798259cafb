// Stand-in for the Unity engine: Camera, renderers, materials, shaders, textures, meshes and fonts (blank placeholders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				// With no enabled camera tagged MainCamera, this falls back to the first enabled
				// camera found, unlike Unity, which then returns null.
				Camera first = null;
				foreach (Component c in EngineHost.FindAll(typeof(Camera)))
				{
					Camera cam = (Camera)c;
					if (!cam.enabled) continue;
					if (cam.gameObject.tag == "MainCamera") return cam;
					if (first == null) first = cam;
				}
				return first;
			}
		}

		public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
		internal float aspect { get { return (float)Screen.width / Screen.height; } }

		float Focal { get { return 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }

		// viewport (0..1, z = distance along the view) <-> world
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (orthographic) { nx = p.x / (orthographicSize * aspect); ny = p.y / orthographicSize; }
			else
			{
				float z = p.z == 0f ? 1e-5f : p.z;
				nx = p.x * Focal / aspect / z;
				ny = p.y * Focal / z;
			}
			return new Vector3((nx + 1f) * 0.5f, (ny + 1f) * 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float nx = position.x * 2f - 1f, ny = position.y * 2f - 1f, z = position.z;
			Vector3 p = orthographic
				? new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z)
				: new Vector3(nx * z * aspect / Focal, ny * z / Focal, z);
			return transform.position + transform.rotation * p;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}

	public class Renderer : Behaviour
	{
		Material m_Material;
		public bool castShadows = true;
		public bool receiveShadows = true;

		public Material material
		{
			// Gives the stored material itself, creating a blank one when none is set, unlike
			// Unity, whose getter gives this renderer its own copy of the shared material.
			get { if (m_Material == null) m_Material = new Material(); return m_Material; }
			set { m_Material = value; }
		}

		public Material[] materials
		{
			get { return new Material[] { material }; }
			set { m_Material = value != null && value.Length > 0 ? value[0] : null; }
		}
	}

	public class MeshRenderer : Renderer {}

	public class SkinnedMeshRenderer : Renderer {}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		Vector3[] m_Positions = new Vector3[2];

		public void SetVertexCount(int count) { Array.Resize(ref m_Positions, count); }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public void SetWidth(float start, float end) {}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
			colors = new Color[0];
		}

		public void RecalculateNormals() {}
		public void RecalculateBounds() {}
	}

	public class Shader : Object {}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
		public Shader shader;

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetColor(string name, Color value) { m_Values[name] = value; }
		Color GetColor(string name) { object v; return m_Values.TryGetValue(name, out v) ? (Color)v : Color.white; }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		public float GetFloat(string name) { object v; return m_Values.TryGetValue(name, out v) ? (float)v : 0f; }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
		public Texture GetTexture(string name) { object v; return m_Values.TryGetValue(name, out v) ? (Texture)v : null; }
		public void SetTextureOffset(string name, Vector2 offset) { m_Values[name + "_Offset"] = offset; }
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
	}

	public class Texture2D : Texture {}

	public class Font : Object
	{
		public Material material;
	}

	public class TextAsset : Object
	{
		internal string m_Text = "";
		public string text { get { return m_Text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
	}
}
