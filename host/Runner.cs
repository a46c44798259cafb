// The start's touch screen: runs frames, finds objects by path, clicks, types and lists what is shown.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Runner
{
	public const float Dt = 1f / 30f;
	static Dictionary<string, string> shown = new Dictionary<string, string>();

	// Scene 0 is built at the end of the first frame; its Start asks for the next scene.
	public static void Boot()
	{
		Scenes.Install();
		shown.Clear();
		EngineHost.LoadScene("StartDummy");
		Frames(1);
	}

	public static void Frames(int n, bool realTime = false)
	{
		for (int i = 0; i < n; i++)
		{
			EngineHost.Frame(Dt);
			if (realTime) Thread.Sleep((int)(Dt * 1000));
		}
	}

	// Each object's name from the root down; a second or later sibling of the same name has "#2", "#3" ... after its name.
	public static string PathOf(GameObject go)
	{
		string path = null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			int n = 1;
			foreach (Transform s in Siblings(t))
			{
				if (s == t) break;
				if (s.name == t.name) n++;
			}
			path = t.name + (n > 1 ? "#" + n : "") + (path == null ? "" : "/" + path);
		}
		return path;
	}

	// The object and its siblings in order: its parent's children, or the roots of its scene (those kept on load are another's).
	static List<Transform> Siblings(Transform t)
	{
		List<Transform> level = new List<Transform>();
		if (t.parent != null)
			for (int i = 0; i < t.parent.childCount; i++) level.Add(t.parent.GetChild(i));
		else
			foreach (GameObject go in EngineHost.AllObjects)
				if (go.transform.parent == null && EngineHost.KeptOnLoad(go) == EngineHost.KeptOnLoad(t.gameObject)) level.Add(go.transform);
		return level;
	}

	// By full path from the roots, else by a path's end or a bare name anywhere; active objects first.
	public static GameObject Find(string path)
	{
		string last = path.Substring(path.LastIndexOf('/') + 1), bare = last.TrimEnd("0123456789".ToCharArray());
		string name = bare.EndsWith("#") && bare.Length < last.Length ? bare.Substring(0, bare.Length - 1) : last;
		GameObject best = null;
		int bestScore = 0;
		foreach (GameObject go in EngineHost.AllObjects)
		{
			if (go.name != name && go.name != last) continue;
			string p = PathOf(go);
			int score = p == path ? 2 : p.EndsWith("/" + path) ? 1 : 0;
			if (score == 0) continue;
			if (go.activeInHierarchy) score += 2;
			if (score > bestScore) { best = go; bestScore = score; }
		}
		return best;
	}

	// What a player can touch: an active object that a camera draws, its collider (if it has one) on.
	static GameObject Target(string path)
	{
		GameObject go = Find(path);
		if (go == null) throw new ArgumentException("no object " + path);
		if (!go.activeInHierarchy || !Drawn(go.transform)) throw new ArgumentException("not shown: " + PathOf(go));
		Collider collider = go.GetComponent<Collider>();
		if (collider != null && !collider.enabled) throw new ArgumentException("not touchable: " + PathOf(go));
		return go;
	}

	// NGUI draws a page with its UI root's camera, which stands beside the pages: the nearest camera up the hierarchy (on the
	// object, an ancestor or a sibling of either) draws it, nothing while that camera is off; with no camera above, it is drawn.
	static bool Drawn(Transform t)
	{
		bool? on = null;
		for (; on == null && t != null; t = t.parent) on = CameraOn(t);
		return on != false;
	}

	// Whether a camera on the object or a sibling is on (its object active and it enabled); null where none holds a camera.
	static bool? CameraOn(Transform t)
	{
		bool? on = null;
		foreach (Transform s in Siblings(t))
		{
			Camera cam = s.GetComponent<Camera>();
			if (cam != null) on = on == true || cam.enabled && s.gameObject.activeInHierarchy;
		}
		return on;
	}

	public static void Click(string path)
	{
		Target(path).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	// A touch pressed on one object, dragged, and let go over another (NGUI's OnPress, OnDrag, last hit, OnPress, the other's OnDrop).
	public static void Drag(string from, string to)
	{
		GameObject a = Target(from), b = Target(to);
		// Where it is let go: the other object's place as the UI camera sees it (a slider reads its value there).
		UICamera ui = (UICamera)UnityEngine.Object.FindObjectOfType(typeof(UICamera));
		if (ui != null) UICamera.currentTouch.pos = (UICamera.currentCamera = ui.cachedCamera).WorldToScreenPoint(b.transform.position);
		a.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		a.SendMessage("OnDrag", new Vector2(1f, 1f), SendMessageOptions.DontRequireReceiver);
		UICamera.lastHit = new RaycastHit { collider = b.GetComponent<Collider>() };
		a.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		if (b != a) b.SendMessage("OnDrop", a, SendMessageOptions.DontRequireReceiver);
	}

	public static void Type(string path, string text)
	{
		GameObject go = Target(path);
		UIInput input = go.GetComponent<UIInput>();
		if (input == null) throw new ArgumentException("no input on " + PathOf(go));
		input.text = text;
		go.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
	}

	// The active objects that a camera draws, each root's tree in order.
	static IEnumerable<GameObject> Shown()
	{
		List<GameObject> roots = new List<GameObject>();
		foreach (GameObject go in EngineHost.AllObjects)
			if (go.transform.parent == null && go.activeInHierarchy) roots.Add(go);
		Stack<KeyValuePair<Transform, bool>> todo = new Stack<KeyValuePair<Transform, bool>>();
		for (int i = roots.Count - 1; i >= 0; i--) todo.Push(new KeyValuePair<Transform, bool>(roots[i].transform, Drawn(roots[i].transform)));
		while (todo.Count > 0)
		{
			KeyValuePair<Transform, bool> at = todo.Pop();
			Transform t = at.Key;
			bool drawn = at.Value;
			if (!t.gameObject.activeInHierarchy) continue;
			if (drawn) yield return t.gameObject;
			if (t.childCount > 0) drawn = CameraOn(t.GetChild(0)) ?? drawn;
			for (int i = t.childCount - 1; i >= 0; i--) todo.Push(new KeyValuePair<Transform, bool>(t.GetChild(i), drawn));
		}
	}

	// A label the player sees: enabled, not faded out (alpha 0), with text.
	static bool Seen(UILabel label)
	{
		return label != null && label.enabled && label.alpha > 0f && !string.IsNullOrEmpty(label.text);
	}

	// Whether a tap on the object reaches a component's own OnClick (through its collider).
	static bool Tapped(GameObject go)
	{
		Collider collider = go.GetComponent<Collider>();
		if (collider == null || !collider.enabled) return false;
		foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMember("OnClick", MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Length > 0) return true;
		return false;
	}

	// The visible labels that hold text, path -> text.
	public static Dictionary<string, string> Labels()
	{
		Dictionary<string, string> labels = new Dictionary<string, string>();
		foreach (GameObject go in Shown())
		{
			UILabel label = go.GetComponent<UILabel>();
			if (Seen(label)) labels[PathOf(go)] = label.text;
		}
		return labels;
	}

	// The labels that changed since the last call.
	public static List<string> Changed()
	{
		Dictionary<string, string> now = Labels();
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in now)
		{
			string old;
			if (!shown.TryGetValue(pair.Key, out old) || old != pair.Value) lines.Add(pair.Key + " = \"" + pair.Value + "\"");
		}
		shown = now;
		return lines;
	}

	// Every shown object with a label text, input or button; with a filter, only those whose line contains it.
	public static List<string> List(string filter = null)
	{
		List<string> lines = new List<string>();
		foreach (GameObject go in Shown())
		{
			StringBuilder line = new StringBuilder();
			UILabel label = go.GetComponent<UILabel>();
			UIInput input = go.GetComponent<UIInput>();
			UIButtonMessage button = go.GetComponent<UIButtonMessage>();
			UISprite sprite = go.GetComponent<UISprite>();
			if (Seen(label)) line.Append(" = \"" + label.text + "\"");
			if (input != null) line.Append(" [input \"" + input.text + "\"]");
			if (button != null) line.Append(" [button " + button.functionName + "]");
			else if (Tapped(go)) line.Append(" [button OnClick]");
			// A button's sprite, and one the code dims (a faded icon is how some pages show what is not had).
			if (sprite != null && sprite.spriteName != "" && (button != null || sprite.alpha > 0f && sprite.alpha < 1f)) line.Append(" [sprite " + sprite.spriteName + (sprite.alpha < 1f ? ", dimmed" : "") + "]");
			if (line.Length == 0) continue;
			string text = PathOf(go) + line;
			if (filter == null || text.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) lines.Add(text);
		}
		return lines;
	}
}
