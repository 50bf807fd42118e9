using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LSharpDLL;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Gives each test a fresh engine with its persistentDataPath in a new temporary folder.
public abstract class GameTest : IDisposable
{
	protected readonly string mDataPath;

	protected GameTest()
	{
		mDataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(mDataPath);
		Engine.Reset(mDataPath);
		ResetGameStatics();
		GameConfig.DBUserInfoLocalPath = Path.Combine(mDataPath, "UserInfo_Format.db");
	}

	static List<KeyValuePair<FieldInfo, object>> sStatics;

	// The game keeps its state in statics (open screens, singletons, listeners, switches): each test
	// starts from the values they had before the first test, with fresh empty collections and objects.
	static void ResetGameStatics()
	{
		if (sStatics == null) {
			sStatics = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type t in typeof(CSharpRoot).Assembly.GetTypes()) {
				if (t.ContainsGenericParameters) {
					continue;
				}
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsLiteral && !f.IsInitOnly) {
						sStatics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> s in sStatics) {
			object v = s.Value;
			if (v != null && (v is ICollection && ((ICollection)v).Count == 0 || v.GetType().Assembly == typeof(CSharpRoot).Assembly && !(v is Delegate))
				&& v.GetType().GetConstructor(Type.EmptyTypes) != null) {
				v = Activator.CreateInstance(v.GetType());
			}
			s.Key.SetValue(null, v);
		}
	}

	// What the host does at the start: the boot scene's UI Root and CSharpRoot.
	protected static void Boot()
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<UIRoot>();
		UnityEngine.Object.DontDestroyOnLoad(uiRoot);
		new GameObject("CSharpRoot").AddComponent<CSharpRoot>();
	}

	// A named player at that guide step logs in and reaches the main city.
	protected static void EnterMainCity(int step)
	{
		ServiceManager.ServiceScene.GetMainRole().SetGuideStep(step);
		ServiceManager.ServiceScene.GetMainRole().SetName("tester");
		Boot();
		Wait(8);
		Click("loginui/content/CC/content/btnstart");
		Wait(6);
	}

	protected static GameObject Find(string path)
	{
		return GameObject.Find("UI Root/" + path);
	}

	// A touch on the object at that path under UI Root, then a frame, as the host's `click`.
	protected static void Click(string path)
	{
		GameObject go = Find(path);
		UIEventListener.Get(go).onClick(go);
		Engine.Frame();
	}

	protected static string Label(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	// The open screen at that UI path, or null.
	protected static Transform View(string path)
	{
		UIBase view = UIManager.GetUI(path);
		return view == null ? null : view.transform;
	}

	// A touch on the object, without a frame.
	protected static void Click(Transform t)
	{
		UIEventListener.Get(t.gameObject).onClick(t.gameObject);
	}

	// A touch on the object at that path under root, then a frame.
	protected static void Click(Transform root, string path)
	{
		GameObject go = root.FindChild(path).gameObject;
		UIEventListener.Get(go).onClick(go);
		Engine.Frame();
	}

	protected static string Text(Transform root, string path)
	{
		return root.FindChild(path).GetComponent<UILabel>().text;
	}

	// The lines of the hint screen, each followed by "|"; empty when no hint is shown.
	protected static string Hints()
	{
		GameObject hint = Find("msghintui");
		string text = string.Empty;
		foreach (UILabel label in hint == null ? new UILabel[0] : hint.GetComponentsInChildren<UILabel>()) {
			text += label.text + "|";
		}
		return text;
	}

	// Runs frames for that much game time, as the host's `wait` does.
	protected static void Wait(float seconds)
	{
		float until = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < until) {
			Engine.Frame();
		}
	}

	public virtual void Dispose()
	{
		Engine.Reset(mDataPath);
		CDataBaseManager.CloseAll();
		try {
			Directory.Delete(mDataPath, true);
		} catch (IOException) {
		}
	}
}

// A fight scene's set-up without the boot: an inactive CSharpRoot as Instance, the guide over and hero 3000015 in slot 1.
public abstract class FightTest : GameTest
{
	protected readonly RoleObject mRole;
	protected readonly NpcObject mHero;

	protected FightTest()
	{
		GameObject root = new GameObject("CSharpRoot");
		root.SetActive(false);
		CSharpRoot.Instance = root.AddComponent<CSharpRoot>();
		mRole = ServiceManager.ServiceScene.GetMainRole();
		mRole.SetGuideStep(UserGuideController.STEP_OVER);
		mHero = ServiceManager.AddNPC(3000015);
		mRole.SetHeroFormationOn(mHero, 1);
	}

	// Runs frames with the game's script ticks, as CSharpRoot does after the boot.
	protected static void Run(float seconds)
	{
		float until = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < until) {
			Engine.Frame();
			LSharpInterface.Update();
			LSharpInterface.LateUpdate();
		}
	}

	protected static Transform UI(string path, string child)
	{
		return UIManager.GetUI(path).transform.FindChild(child);
	}
}
