// The start's touch screen: runs frames, finds objects by path, clicks, types and lists what is shown.
using System;
using System.Collections.Generic;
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

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return path;
	}

	// By full path from the roots, else by a path's end or a bare name anywhere; active objects first.
	public static GameObject Find(string path)
	{
		GameObject best = null;
		int bestScore = 0;
		foreach (GameObject go in EngineHost.AllObjects)
		{
			string p = PathOf(go);
			int score = p == path ? 2 : p.EndsWith("/" + path) ? 1 : 0;
			if (score == 0) continue;
			if (go.activeInHierarchy) score += 2;
			if (score > bestScore) { best = go; bestScore = score; }
		}
		return best;
	}

	static GameObject Target(string path)
	{
		GameObject go = Find(path);
		if (go == null) throw new ArgumentException("no object " + path);
		if (!go.activeInHierarchy) throw new ArgumentException("not shown: " + PathOf(go));
		return go;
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

	static IEnumerable<GameObject> Shown()
	{
		List<GameObject> roots = new List<GameObject>();
		foreach (GameObject go in EngineHost.AllObjects)
			if (go.transform.parent == null && go.activeInHierarchy) roots.Add(go);
		Stack<Transform> todo = new Stack<Transform>();
		for (int i = roots.Count - 1; i >= 0; i--) todo.Push(roots[i].transform);
		while (todo.Count > 0)
		{
			Transform t = todo.Pop();
			if (!t.gameObject.activeInHierarchy) continue;
			yield return t.gameObject;
			for (int i = t.childCount - 1; i >= 0; i--) todo.Push(t.GetChild(i));
		}
	}

	// The visible labels that hold text, path -> text.
	public static Dictionary<string, string> Labels()
	{
		Dictionary<string, string> labels = new Dictionary<string, string>();
		foreach (GameObject go in Shown())
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) labels[PathOf(go)] = label.text;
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
			if (label != null && !string.IsNullOrEmpty(label.text)) line.Append(" = \"" + label.text + "\"");
			if (input != null) line.Append(" [input \"" + input.text + "\"]");
			if (button != null) line.Append(" [button " + button.functionName + "]");
			// A button's sprite, and one the code dims (a faded icon is how some pages show what is not had).
			if (sprite != null && sprite.spriteName != "" && (button != null || sprite.alpha > 0f && sprite.alpha < 1f)) line.Append(" [sprite " + sprite.spriteName + (sprite.alpha < 1f ? ", dimmed" : "") + "]");
			if (line.Length == 0) continue;
			string text = PathOf(go) + line;
			if (filter == null || text.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) lines.Add(text);
		}
		return lines;
	}
}
