// Stand-in for the Unity engine: Input (no touch device: only a key the start presses), GUI drawing calls, particles and Android classes (absent here, but for the clipboard plug-in).
using System;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, PageUp, PageDown, LeftAlt, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return false; }
		static KeyCode s_Pressed;
		static int s_PressedFrame = -1;

		/// <summary>A device key (Back is Escape) pressed: GetKeyDown sees it during the next frame only.</summary>
		public static void Press(KeyCode key) { s_Pressed = key; s_PressedFrame = EngineHost.FrameCount + 1; }

		public static bool GetKeyDown(KeyCode key) { return key == s_Pressed && EngineHost.FrameCount == s_PressedFrame; }
		internal static void Reset() { s_PressedFrame = -1; }	// a new start: the frame count begins again
		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	// Immediate-mode GUI: nothing is drawn and nothing is clicked.
	public static class GUI
	{
		public static Color color = Color.white;
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
		public static void Label(Rect position, string text) {}
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static int Toolbar(Rect position, int selected, string[] texts) { return selected; }
		public static void DrawTexture(Rect position, Texture image) {}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
	}

	public static class GUILayout
	{
		public static void Label(string text, GUIStyle style) {}
		public static void BeginVertical() {}
		public static void EndVertical() {}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) {}
	}

	public class ParticleSystem : Component
	{
		public bool loop;
		public void Emit() {}
		public void Emit(int count) {}
	}

	public class ParticleEmitter : Behaviour
	{
		public float minEmission, maxEmission;
		public bool emit;
		public void Emit() {}
		public void Emit(int count) {}
		public void Simulate(float deltaTime) {}
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>The device's clipboard text (the clipboard plug-in's one state).</summary>
		public static string Clipboard = "";

		// Only the clipboard plug-in exists: it answers on the "ClipBoardTool" object, as the plug-in's UnitySendMessage does.
		public AndroidJavaObject(string className, params object[] args)
		{
			if (className != "com.tool.clipboard.ClipBoardTool") throw new NotSupportedException("No Android runtime: " + className);
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "CallCopy") Clipboard = (string)args[0];
			GameObject tool = GameObject.Find("ClipBoardTool");
			if (tool != null) tool.SendMessage(methodName == "CallCopy" ? "CopyDONE" : "PasteDONE", Clipboard, SendMessageOptions.DontRequireReceiver);
		}
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void Dispose() {}
	}
}
