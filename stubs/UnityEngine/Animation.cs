// Stand-in for the Unity engine: Animation, AnimationState, AnimationClip and AnimationEvent (blank clips, timed events).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers, BasedOnClipBounds, BasedOnUserBounds }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	// A blank clip: no curves. It lasts until its last event (0 when it has none).
	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		public float frameRate = 30f;

		public float length
		{
			get
			{
				float len = 0f;
				foreach (AnimationEvent e in m_Events) if (e.time > len) len = e.time;
				return len;
			}
		}

		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
	}

	public sealed class AnimationState
	{
		internal bool m_Playing;
		internal bool m_Fresh;
		internal float m_Time;

		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public WrapMode wrapMode;

		public float length { get { return clip.length; } }

		public float time
		{
			get { return m_Time; }
			set { m_Time = value; m_Fresh = value == 0f; }
		}

		public float normalizedTime
		{
			get { return length > 0f ? m_Time / length : m_Playing ? 0f : 1f; }
			set { time = value * length; }
		}

		public bool enabled
		{
			get { return m_Playing; }
			set { m_Playing = value; }
		}

		public static implicit operator bool(AnimationState state) { return state != null; }
	}

	public class Animator : Behaviour {}

	public sealed class Animation : Behaviour, IEnumerable
	{
		internal readonly List<AnimationState> m_States = new List<AnimationState>();
		// The clips by name, shared by a prefab and its copies as clip assets are.
		internal Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		// The names of the clips the prefab holds, shared with its copies: GetClip gives null for any other, as the engine does.
		internal HashSet<string> m_Held = new HashSet<string>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		public AnimationState this[string name] { get { return State(name); } }

		/// <summary>
		/// Unlike Unity, whose indexer gives null for a name it has no clip for, this makes a blank
		/// clip and a state for any unknown name, so lookups through the indexer, IsPlaying, Stop
		/// and Rewind all add states.
		/// </summary>
		AnimationState State(string name)
		{
			foreach (AnimationState s in m_States)
				if (s.name == name) return s;
			AnimationClip c;
			if (!m_Clips.TryGetValue(name, out c))
			{
				c = new AnimationClip();
				c.name = name;
				m_Clips[name] = c;
			}
			return AddState(c, name);
		}

		AnimationState AddState(AnimationClip c, string name)
		{
			AnimationState s = new AnimationState { name = name, clip = c, wrapMode = wrapMode };
			m_States.Add(s);
			if (clip == null) clip = c;
			return s;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (string name in new List<string>(m_Clips.Keys)) State(name);
			return new List<AnimationState>(m_States).GetEnumerator();
		}

		public AnimationClip GetClip(string name) { return m_Held.Contains(name) ? State(name).clip : null; }

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States) if (s.m_Playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { return State(name).m_Playing; }

		public bool Play() { return clip != null && Play(clip.name); }

		/// <summary>
		/// Unlike Unity, which gives false when no clip has the name, this always plays and returns
		/// true, making a blank clip if needed.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState target = State(animation);
			foreach (AnimationState s in m_States)
				if (s != target) Halt(s);
			if (!target.m_Playing) { target.m_Playing = true; target.time = 0f; }
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		/// <summary>
		/// The fade length is ignored: the clip starts at once and the others stop, where Unity
		/// blends over the fade.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in m_States) Halt(s);
		}

		public void Stop(string name) { Halt(State(name)); }

		static void Halt(AnimationState s)
		{
			s.m_Playing = false;
			s.time = 0f;
		}

		public void Rewind()
		{
			foreach (AnimationState s in m_States) s.time = 0f;
		}

		public void Rewind(string name) { State(name).time = 0f; }

		// Advances the playing states by the frame's time and sends the events they pass.
		internal void Tick(float dt)
		{
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.m_Playing) continue;
				float len = s.length, prev = s.m_Time, cur = prev + dt * s.speed;
				bool fresh = s.m_Fresh;
				s.m_Fresh = false;
				WrapMode mode = s.wrapMode == WrapMode.Default ? WrapMode.Once : s.wrapMode;
				if (mode == WrapMode.Loop && len > 0f && s.speed > 0f)
				{
					while (cur >= len)
					{
						Fire(s.clip, prev, len, fresh);
						cur -= len;
						prev = 0f;
						fresh = true;
					}
					Fire(s.clip, prev, cur, fresh);
					s.m_Time = cur;
				}
				else if (s.speed >= 0f)
				{
					Fire(s.clip, prev, cur, fresh);
					s.m_Time = cur;
					// PingPong is not reversed at the end here, unlike Unity: its time runs on
					// past the length and the state keeps playing.
					if (cur >= len && mode == WrapMode.Once) Halt(s);
				}
				else
				{
					s.m_Time = cur < 0f && mode != WrapMode.Loop ? 0f : cur;	// played backwards, a clip stops (or holds) at its start
					if (cur <= 0f && mode != WrapMode.Loop && mode != WrapMode.ClampForever) Halt(s);
				}
			}
		}

		void Fire(AnimationClip c, float from, float to, bool includeFrom)
		{
			foreach (AnimationEvent e in c.m_Events.ToArray())
			{
				if ((e.time > from || (includeFrom && e.time >= from)) && e.time <= to && gameObject.activeInHierarchy)
					Send(e);
			}
		}

		void Send(AnimationEvent e)
		{
			foreach (MonoBehaviour comp in gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = EngineHost.FindMethod(comp.GetType(), e.functionName);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object arg = null;
				if (ps.Length == 1)
				{
					System.Type t = ps[0].ParameterType;
					// Unity also passes the event's float, string or object parameter. Here a
					// method taking one of those gets null.
					arg = t == typeof(AnimationEvent) ? e : t == typeof(int) ? (object)e.intParameter : null;
				}
				EngineHost.Invoke(comp, m, arg);
			}
		}

		internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
		{
			base.CopyFrom(source, map);
			Animation src = (Animation)source;
			foreach (AnimationState s in src.m_States)
			{
				AnimationState n = AddState(s.clip, s.name);
				n.speed = s.speed;
				n.wrapMode = s.wrapMode;
			}
			clip = src.clip;
		}
	}
}
