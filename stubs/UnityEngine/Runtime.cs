// Stand-in for the Unity engine: Time, Debug, Application, yield instructions and small runtime enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;

		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			deltaTime = dt * s_TimeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			realtimeSinceStartup = 0f;
			s_TimeScale = 1f;
		}
	}

	public static class Debug
	{
		static void Write(string prefix, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(prefix + text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '));
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		internal static void LogException(Exception exception)
		{
			// The first frame outside the framework says where in the game it happened.
			string[] frames = exception.StackTrace == null ? new string[] { "" } : exception.StackTrace.Trim().Split('\n');
			string at = Array.Find(frames, f => !f.Trim().StartsWith("at System.")) ?? frames[0];
			at = at.Trim();
			Write("Exception: ", exception.GetType().Name + ": " + exception.Message + " " + at);
		}

		/// <summary>
		/// Unity draws this line in the Scene view; here the call does nothing.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public class YieldInstruction {}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_YieldFrame;
		internal float m_WaitUntil;
		internal bool m_Done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {}

	public sealed class WaitForFixedUpdate : YieldInstruction {}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum Space { World, Self }

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public enum SystemLanguage { Chinese, English, Japanese, Korean }

	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public static class Application
	{
		internal static int s_LoadedLevel;
		internal static string s_LoadedLevelName = "";

		public static int loadedLevel { get { return s_LoadedLevel; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static bool runInBackground;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

		public static void LoadLevel(string name) { EngineHost.LoadScene(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			EngineHost.LoadScene(name, op);
			return op;
		}

		public static void Quit()
		{
			EngineHost.SendToAll("OnApplicationQuit", null);
			EngineHost.QuitRequested = true;
		}

		/// <summary>The addresses the game asked the device to open, in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>
		/// Unity opens the address on the device; here it is only recorded in OpenedURLs and
		/// printed.
		/// </summary>
		public static void OpenURL(string url) { OpenedURLs.Add(url); Console.Out.WriteLine("OpenURL: " + url); }

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>
		/// Unity reports many more languages than these four; here any language other than Korean,
		/// Japanese or Chinese comes back as English.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "zh": return SystemLanguage.Chinese;
					default: return SystemLanguage.English;
				}
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		static string s_DirSetting, s_Dir;

		/// <summary>
		/// Unity uses a per-user folder chosen by the platform; here it is GAME_DATA_DIR or a
		/// "playerdata" folder under the current directory, created on first read.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (s_Dir == null || setting != s_DirSetting)
				{
					s_DirSetting = setting;
					s_Dir = Path.GetFullPath(string.IsNullOrEmpty(setting) ? "playerdata" : setting);
					Directory.CreateDirectory(s_Dir);
				}
				return s_Dir;
			}
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Application.persistentDataPath));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = -2;
	}
}
