using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
		CDataBaseManager.CloseAll();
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
