// The start: does Unity's part for the game. Creates what the boot scene holds, runs frames and
// reads one command a line from standard input (show, click, press, release, type, key, wait, quit).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string data = "save";
		// The loop bound skips a final "--data" that has no value, a later "--data" overrides an
		// earlier one, and the default folder "save" is resolved against the working directory.
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--data") {
				data = args[i + 1];
			}
		}
		Console.OutputEncoding = Encoding.UTF8;
		Engine.Reset(Path.GetFullPath(data));
		// UI Root is built first and kept across scene loads, then CSharpRoot; one frame runs
		// before any command is read.
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<UIRoot>();
		UnityEngine.Object.DontDestroyOnLoad(uiRoot);
		new GameObject("CSharpRoot").AddComponent<CSharpRoot>();
		Engine.Frame();
		string line;
		// Reading stops at end of input, when the game asks to quit, or when Run returns false for
		// quit.
		while ((line = Console.ReadLine()) != null && !Engine.QuitRequested) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) {
				continue;
			}
			if (!Run(line)) {
				break;
			}
		}
	}

	static bool Run(string line)
	{
		// Only the first space splits: "press UI Root/btn 10 20" gives cmd "press" and arg "UI
		// Root/btn 10 20".
		string[] parts = line.Split(new char[] { ' ' }, 2);
		string cmd = parts[0];
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (cmd) {
		case "quit":
			return false;
		case "wait":
			// The argument is seconds of real time, parsed with the invariant culture so "0.5"
			// reads the same in any locale; frames run until then, and this case returns without
			// the single frame at the end.
			float until = Time.realtimeSinceStartup + float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture);
			while (Time.realtimeSinceStartup < until && !Engine.QuitRequested) {
				Engine.Frame();
			}
			return true;
		case "show":
			GameObject top = arg == "" ? Find("UI Root") : Find(arg);
			if (top == null) {
				Console.WriteLine("no object " + arg);
			} else {
				Show(top.transform, PathOf(top.transform), 0);
			}
			break;
		case "click":
		case "press":
		case "release":
			// As in Unity, an error in a handler is logged and the game goes on.
			try {
				Touch(cmd, arg);
			} catch (Exception e) {
				Console.Error.WriteLine("[Exception] " + e);
			}
			break;
		case "type":
			Type(arg);
			break;
		case "key":
			if (arg == "escape") {
				Engine.PressKey(KeyCode.Escape);
			} else {
				Console.WriteLine("unknown key " + arg);
			}
			break;
		default:
			Console.WriteLine("unknown command " + cmd);
			break;
		}
		// Every command except quit and wait ends with exactly one frame, unknown commands
		// included.
		Engine.Frame();
		return true;
	}

	static void Touch(string cmd, string path)
	{
		// press and release may end with the pointer's screen position X Y, which Input.mousePosition reports.
		string[] words = path.Split(' ');
		float x, y;
		// The pointer numbers count only when more than two words remain, so a path is left over:
		// "UI Root/btn 100 200" moves the pointer to (100, 200) and touches UI Root/btn.
		if (cmd != "click" && words.Length > 2 && float.TryParse(words[words.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Engine.MovePointer(x, y);
			path = string.Join(" ", words, 0, words.Length - 2);
		}
		GameObject go = Find(path);
		if (go == null || !go.activeInHierarchy) {
			Console.WriteLine("no active object " + path);
			return;
		}
		Collider collider = Get<Collider>(go);
		// Only a disabled collider blocks the touch; an object with no collider can still be
		// touched.
		if (collider != null && !collider.enabled) {
			Console.WriteLine("not touchable " + path);
			return;
		}
		UIEventListener listener = Get<UIEventListener>(go);
		if (listener == null) {
			Console.WriteLine("nothing listens on " + path);
			return;
		}
		// A click runs onClick, while press and release run onPress with true and false; a
		// listener without the matching delegate does nothing.
		if (cmd == "click" && listener.onClick != null) {
			listener.onClick(go);
		} else if (cmd != "click" && listener.onPress != null) {
			listener.onPress(go, cmd == "press");
		}
	}

	static void Type(string arg)
	{
		// The last space splits the path from the text: "UI Root/name Bob" puts "Bob" on the label
		// of UI Root/name, so the text can't hold spaces.
		int space = arg.LastIndexOf(' ');
		GameObject go = space > 0 ? Find(arg.Substring(0, space)) : null;
		UILabel label = go == null ? null : Get<UILabel>(go);
		if (label == null) {
			Console.WriteLine("no input field in " + arg);
			return;
		}
		label.text = arg.Substring(space + 1);
	}

	static T Get<T>(GameObject go) where T : Component
	{
		T[] found = go.GetComponents<T>();
		return found.Length > 0 ? found[0] : null;
	}

	// A path is the names from a root object down, joined by '/'; the root's own name may hold spaces.
	static GameObject Find(string path)
	{
		// Roots are tried in Engine's order and the first match wins; a root name must be followed
		// by '/', so root "A" never matches "AB/x".
		foreach (GameObject root in Engine.RootObjects()) {
			if (path == root.name) {
				return root;
			}
			if (path.StartsWith(root.name + "/")) {
				Transform t = Child(root.transform, path.Substring(root.name.Length + 1));
				if (t != null) {
					return t.gameObject;
				}
			}
		}
		return null;
	}

	static Transform Child(Transform t, string rest)
	{
		// The search is depth-first in child order; when a child whose name is a prefix fails, its
		// siblings are still tried, so names that hold '/' still resolve.
		for (int i = 0; i < t.childCount; i++) {
			Transform c = t.GetChild(i);
			if (rest == c.name) {
				return c;
			}
			if (rest.StartsWith(c.name + "/")) {
				Transform found = Child(c, rest.Substring(c.name.Length + 1));
				if (found != null) {
					return found;
				}
			}
		}
		return null;
	}

	static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	static void Show(Transform t, string path, int depth)
	{
		// An object that is inactive on its own is hidden along with its whole subtree.
		if (!t.gameObject.activeSelf) {
			return;
		}
		StringBuilder sb = new StringBuilder();
		// Each line is indented two spaces per level and holds the full path plus one note per
		// known UI component.
		sb.Append(' ', depth * 2).Append(path);
		foreach (Component c in t.gameObject.GetComponents<Component>()) {
			if (c is UILabel) {
				sb.Append("  label=\"").Append(((UILabel)c).text).Append('"');
			} else if (c is UISprite) {
				sb.Append("  sprite=").Append(((UISprite)c).spriteName);
			} else if (c is UITexture) {
				Texture tex = ((UITexture)c).mainTexture;
				sb.Append("  texture=").Append(tex == null ? "none" : tex.name);
			} else if (c is UISlider) {
				// At most two decimals are printed, so 0.333 shows as 0.33 and 1 as 1.
				sb.Append("  value=").Append(((UISlider)c).value.ToString("0.##"));
			} else if (c is UIEventListener) {
				sb.Append("  [touch]");
			}
		}
		Console.WriteLine(sb.ToString());
		for (int i = 0; i < t.childCount; i++) {
			Transform c = t.GetChild(i);
			Show(c, path + "/" + c.name, depth + 1);
		}
	}
}
