// Stand-in for the Unity engine: UnityEngine.Object (null semantics, Destroy, Instantiate, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		internal bool m_Destroyed;
		internal string m_Name = "";
		int m_Id = ++s_NextId;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value; }

		public int GetInstanceID() { return m_Id; }

		/// <summary>
		/// Gives only the short type name, as in "Cube (GameObject)", unlike Unity, whose ToString
		/// uses the full type name, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_Id; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)b == null) return (object)a == null || a.m_Destroyed;
			if ((object)a == null) return b.m_Destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			EngineHost.QueueDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null) return;
			EngineHost.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null) go = c.gameObject;
			// As the engine: a root object is kept with its children; on a child object it does nothing.
			if (go != null && go.transform.parent == null) go.m_KeepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		// Active objects only; the array has the asked element type, as the engine's does.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			if (type == typeof(GameObject))
			{
				foreach (GameObject go in EngineHost.AllObjects)
					if (go.activeInHierarchy) list.Add(go);
			}
			else list.AddRange(EngineHost.FindAll(type));
			Object[] result = typeof(Object).IsAssignableFrom(type) ? (Object[])Array.CreateInstance(type, list.Count) : new Object[list.Count];
			list.CopyTo(result);
			return result;
		}

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, (Vector3?)position, (Quaternion?)rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original, null, null);
		}

		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : original as GameObject;
			if (src == null)
			{
				// Objects other than GameObjects and components are copied with MemberwiseClone,
				// so their reference fields (such as a Material's value table) stay shared with
				// the original, and the clone keeps the original's name; Unity makes an
				// independent copy whose name ends in "(Clone)".
				Object clone = (Object)original.MemberwiseClone();
				clone.m_Id = ++s_NextId;
				return clone;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<MonoBehaviour> created = new List<MonoBehaviour>();
			GameObject copy = CopyTree(src, null, map, created);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from != null && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			foreach (MonoBehaviour b in created) EngineHost.Refresh(b);
			return comp != null ? map[comp] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<MonoBehaviour> created)
		{
			GameObject go = new GameObject(src.name, false);
			go.Register();
			go.m_ActiveSelf = src.m_IsAsset || src.m_ActiveSelf;
			go.m_Tag = src.m_Tag;
			go.layer = src.layer;
			Transform st = src.transform, t = go.transform;
			if (parent != null) t.SetParentRaw(parent);
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform) continue;
				Component n = go.AddComponentRaw(c.GetType());
				map[c] = n;
				if (n is MonoBehaviour) created.Add((MonoBehaviour)n);
			}
			foreach (Transform child in st.m_Children.ToArray())
				CopyTree(child.gameObject, t, map, created);
			return go;
		}

		// Copies what the engine serializes: public and [SerializeField] fields of serializable types (engine
		// components: all their fields). References into the copied tree point to the copy; containers and
		// [Serializable] classes are copied, other class values keep the copy's own initial value.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				bool engine = type.Namespace == "UnityEngine";
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (engine) f.SetValue(to, Remap(f.GetValue(from), map));
					else if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) CopyField(f, from, to, map, 0);
				}
			}
			to.CopyFrom(from, map);
		}

		static void CopyField(FieldInfo f, object from, object to, Dictionary<Object, Object> map, int depth)
		{
			object value;
			if (TryCopy(f.GetValue(from), f.FieldType, map, depth, out value)) f.SetValue(to, value);
		}

		static bool TryCopy(object value, Type declared, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			Type t = value == null ? declared : value.GetType();
			if (typeof(Object).IsAssignableFrom(t)) { result = Remap(value, map); return true; }
			if (t.IsValueType || t == typeof(string)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || depth > 7) return false;
			if (t.IsArray)
			{
				if (value == null) return true;
				Array src = (Array)value, copy = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					object item;
					if (TryCopy(src.GetValue(i), t.GetElementType(), map, depth + 1, out item)) copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				if (value == null) return true;
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
				{
					object c;
					copy.Add(TryCopy(item, t.GetGenericArguments()[0], map, depth + 1, out c) ? c : null);
				}
				result = copy;
				return true;
			}
			if (!t.IsDefined(typeof(SerializableAttribute), false) || value == null) return false;
			object obj = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) CopyField(f, value, obj, map, depth + 1);
			result = obj;
			return true;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object n;
			return (object)o != null && map.TryGetValue(o, out n) ? n : value;
		}
	}
}
