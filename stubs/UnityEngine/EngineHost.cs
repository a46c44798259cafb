// Stand-in for the Unity engine: the runtime (object list, lifecycle calls, coroutines, Invoke, Destroy, scene switching).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Not a Unity name: the stand-in's hook for the start program, which builds scenes and drives frames.
	public static class EngineHost
	{
		public static List<string> SceneNames = new List<string>();
		public static Action<string> BuildScene;
		public static int FrameCount;
		public static bool DeferAwake;
		public static bool QuitRequested;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_AwakeQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static string s_PendingScene;
		static AsyncOperation s_PendingOp;

		public static IEnumerable<GameObject> AllObjects
		{
			get
			{
				foreach (GameObject go in s_Objects.ToArray())
					if (!go.m_Destroyed) yield return go;
			}
		}

		// Whether a root is kept on load (DontDestroyOnLoad): such roots stand in a scene of their own.
		public static bool KeptOnLoad(GameObject go) { return go.m_KeepOnLoad; }

		internal static void AddObject(GameObject go) { s_Objects.Add(go); }

		public static void LoadScene(string name)
		{
			LoadScene(name, null);
		}

		internal static void LoadScene(string name, AsyncOperation op)
		{
			s_PendingScene = name;
			s_PendingOp = op;
		}

		public static void FlushAwake()
		{
			bool prev = DeferAwake;
			DeferAwake = false;
			while (s_AwakeQueue.Count > 0)
			{
				MonoBehaviour b = s_AwakeQueue[0];
				s_AwakeQueue.RemoveAt(0);
				b.m_Queued = false;
				Refresh(b);
			}
			DeferAwake = prev;
		}

		public static void Frame(float dt)
		{
			FrameCount++;
			Time.Advance(dt);
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (b.m_Started || !IsLive(b)) continue;
				b.m_Started = true;
				IEnumerator routine = Call(b, "Start", null, false) as IEnumerator;
				if (routine != null) StartCoroutine(b, routine, null);
			}
			// FixedUpdate and the physics step run exactly once per Frame call, whatever dt is.
			// Unity instead runs them zero or more times per frame on its fixed timestep.
			RunAll("FixedUpdate");
			Physics.Step();
			RunAll("Update");
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Animation anim = go.GetComponent(typeof(Animation)) as Animation;
				if (anim != null && anim.enabled) anim.Tick(Time.deltaTime);
			}
			foreach (Coroutine co in s_Coroutines.ToArray())
				if (!co.m_Done && IsReady(co)) Step(co);
			s_Coroutines.RemoveAll(c => c.m_Done);
			RunInvokes();
			RunAll("LateUpdate");
			RunDestroys();
			if (s_PendingScene != null) RunSceneLoad();
			s_Objects.RemoveAll(go => go.m_Destroyed);
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (go.transform.m_Parent == null) DestroyGameObject(go);
			s_Objects.Clear();
			s_AwakeQueue.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_PendingScene = null;
			s_PendingOp = null;
			FrameCount = 0;
			DeferAwake = false;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Application.s_LoadedLevel = 0;
			Application.s_LoadedLevelName = "";
			Resources.ClearCache();
		}

		static void RunAll(string method)
		{
			foreach (MonoBehaviour b in LiveBehaviours())
				if (b.m_Started && IsLive(b)) Call(b, method, null, false);
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.m_Enabled && b.m_Awoken) list.Add(b);
				}
			}
			return list;
		}

		static bool IsLive(MonoBehaviour b)
		{
			return !b.m_Destroyed && b.m_Enabled && b.m_GameObject != null && b.m_GameObject.activeInHierarchy;
		}

		// Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's activity.
		internal static void Refresh(MonoBehaviour b)
		{
			GameObject go = b.m_GameObject;
			if (b.m_Destroyed || go == null || go.m_IsAsset || go.m_Destroyed) return;
			if (DeferAwake)
			{
				if (!b.m_Queued) { b.m_Queued = true; s_AwakeQueue.Add(b); }
				return;
			}
			if (go.activeInHierarchy && !b.m_Awoken)
			{
				b.m_Awoken = true;
				Call(b, "Awake", null, false);
			}
			bool live = IsLive(b);
			if (live && !b.m_OnEnabled)
			{
				b.m_OnEnabled = true;
				Call(b, "OnEnable", null, false);
			}
			else if (!live && b.m_OnEnabled)
			{
				b.m_OnEnabled = false;
				Call(b, "OnDisable", null, false);
			}
			if (!go.activeInHierarchy) StopCoroutines(b, null, null);
		}

		internal static void ActivationChanged(GameObject go)
		{
			if (go == null || go.m_IsAsset) return;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				ActivationChanged(child.gameObject);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			(Type, string) key = (type, name);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.GetParameters().Length > 1 || m.IsGenericMethodDefinition) continue;
					if (found == null || m.GetParameters().Length == 0) found = m;
				}
			}
			s_Methods[key] = found;
			return found;
		}

		// Calls a method by name with no argument or one; returns its result (null when absent or failed).
		internal static object Call(MonoBehaviour b, string name, object arg, bool complain)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null)
			{
				if (complain) Debug.LogError("Method " + name + " not found on " + b.GetType().Name);
				return null;
			}
			return Invoke(b, m, arg);
		}

		internal static object Invoke(MonoBehaviour b, MethodInfo m, object arg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
					else if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
						arg = Convert.ChangeType(arg, pt);
					args = new object[] { arg };
				}
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidCastException || e is FormatException)
			{
				Debug.LogError("Failed to call " + m.Name + " on " + b.GetType().Name + ": " + e.Message);
			}
			return null;
		}

		internal static bool Send(GameObject go, string name, object arg, bool broadcast)
		{
			if (!go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_Destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name);
				if (m == null) continue;
				found = true;
				Invoke(b, m, arg);
			}
			if (broadcast)
				foreach (Transform child in go.transform.m_Children.ToArray())
					found |= Send(child.gameObject, name, arg, true);
			return found;
		}

		internal static IEnumerable<Component> FindAll(Type type)
		{
			foreach (GameObject go in AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				found = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (found != null) break;
			}
			s_Types[name] = found;
			return found;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Root = routine;
			co.m_MethodName = methodName;
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static bool IsReady(Coroutine co)
		{
			if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; return false; }
			if (FrameCount <= co.m_YieldFrame) return false;
			object w = co.m_Wait;
			if (w is WaitForSeconds) return Time.time >= co.m_WaitUntil;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			return true;
		}

		static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.m_Done = true;
					return;
				}
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) co.m_Done = true;
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator) { co.m_Stack.Push((IEnumerator)cur); continue; }
				co.m_Wait = cur;
				co.m_YieldFrame = FrameCount;
				if (cur is WaitForSeconds) co.m_WaitUntil = Time.time + ((WaitForSeconds)cur).m_Seconds;
				return;
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in s_Coroutines)
			{
				if (co.m_Owner != owner) continue;
				if (methodName != null && co.m_MethodName != methodName) continue;
				if (routine != null && co.m_Root != routine) continue;
				co.m_Done = true;
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => e.owner == owner && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Exists(e => e.owner == owner && e.method == method);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e) || Time.time < e.due) continue;
				if (e.owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (e.rate > 0f) e.due += e.rate;
				else s_Invokes.Remove(e);
				Call(e.owner, e.method, null, true);
			}
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys()
		{
			while (true)
			{
				int i = s_Destroys.FindIndex(p => p.Value <= Time.time);
				if (i < 0) return;
				Object obj = s_Destroys[i].Key;
				s_Destroys.RemoveAt(i);
				DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null) DestroyGameObject(go);
			else if (c is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (c != null) DestroyComponent(c);
			else obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components)
					if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in behaviours)
				if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable", null, false); }
			foreach (MonoBehaviour b in behaviours)
				if (b.m_Awoken && !b.m_Destroyed) Call(b, "OnDestroy", null, false);
			foreach (GameObject g in tree)
			{
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
			foreach (MonoBehaviour b in behaviours) { StopCoroutines(b, null, null); CancelInvoke(b, null); }
			go.transform.SetParentRaw(null);
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, tree);
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable", null, false); }
				if (b.m_Awoken) Call(b, "OnDestroy", null, false);
				StopCoroutines(b, null, null);
				CancelInvoke(b, null);
			}
			c.m_Destroyed = true;
			if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
		}

		// ---- scene switching ----

		static void RunSceneLoad()
		{
			string name = s_PendingScene;
			AsyncOperation op = s_PendingOp;
			s_PendingScene = null;
			s_PendingOp = null;
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_KeepOnLoad) DestroyGameObject(go);
			s_Objects.RemoveAll(go => go.m_Destroyed);
			Application.s_LoadedLevel = SceneNames.IndexOf(name);
			Application.s_LoadedLevelName = name;
			bool prev = DeferAwake;
			DeferAwake = true;
			try
			{
				if (BuildScene != null) BuildScene(name);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				DeferAwake = prev;
			}
			FlushAwake();
			foreach (MonoBehaviour b in LiveBehaviours())
				if (!b.m_Destroyed && FindMethod(b.GetType(), "OnLevelWasLoaded") != null)
					Call(b, "OnLevelWasLoaded", Application.s_LoadedLevel, false);
			if (op != null)
			{
				// The operation goes straight from pending to done, with progress 1, in the same
				// frame the scene is built. Unity instead loads asynchronously over frames and
				// reports rising progress along the way.
				op.m_Progress = 1f;
				op.m_IsDone = true;
			}
		}

		internal static void SendToAll(string method, object arg)
		{
			foreach (MonoBehaviour b in LiveBehaviours())
				if (!b.m_Destroyed) Call(b, method, arg, false);
		}
	}
}
