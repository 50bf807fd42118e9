/*
 * Keeps each open screen under its resource path. Opening instantiates the prefab under UI Root;
 * closing calls Destroy, unbinds the view and destroys its object. Each opening gets a sort order
 * 10 above the one before. Hide and show keep a list of screens hidden together, and every
 * initialized screen gets Update each frame and UIFresh on Event_UIReFresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager {
	private static Dictionary<string, UIBase> mUIs = new Dictionary<string, UIBase>();
	private static List<UIBase> mHidden = new List<UIBase>();
	private static int mSortOrder;

	public static void OpenUI(string path, UIBase view, bool pop, Vector3 offset, int popEffect)
	{
		IClientEventManager.ClientDispatcher.AddEventListener("Event_UIReFresh", OnUIReFresh);
		// Reopening a path first releases the screen already open there.
		Release(path);
		string name = ComTool.GetABNameByPath(path);
		GameObject go = GameObjectTool.Instantiate(IResManager.Instance.GetRes(path, name));
		go.name = name;
		go.transform.parent = GameObjectTool.Find("UI Root").transform;
		go.transform.localPosition = offset;
		go.transform.localScale = Vector3.one;
		// Openings get 10, 20, 30 and on, and the counter is never lowered here, so the third
		// screen opened sits at 30 with its nested panels at 31.
		mSortOrder += 10;
		view.Bind(path, go, mSortOrder);
		mUIs[path] = view;
		view.OnInit();
		// Inited is set only after OnInit returns, so Update and UIFresh skip a screen that is
		// still setting up.
		view.Inited = true;
	}

	public static UIBase GetUI(string path)
	{
		UIBase view;
		mUIs.TryGetValue(path, out view);
		return view;
	}

	public static void CloseUI(string path)
	{
		Release(path);
		IController.Remove(path);
	}

	private static void Release(string path)
	{
		UIBase view;
		if (!mUIs.TryGetValue(path, out view)) {
			return;
		}
		mUIs.Remove(path);
		mHidden.Remove(view);
		// The object is read before Bind clears the root.
		GameObject go = view.gameObject;
		view.Destroy();
		view.Inited = false;
		view.Bind(path, null, 0);
		GameObjectTool.Destroy(go);
	}

	// A level load takes the old scene's screens with it.
	public static void CloseAllUI()
	{
		foreach (string path in new List<string>(mUIs.Keys)) {
			CloseUI(path);
		}
	}

	public static void ShowUI(string path)
	{
		UIBase view = GetUI(path);
		if (view != null) {
			view.gameObject.SetActive(true);
		}
	}

	public static void HideUI(string path)
	{
		UIBase view = GetUI(path);
		if (view != null) {
			view.gameObject.SetActive(false);
		}
	}

	public static void HideAllUI()
	{
		foreach (UIBase view in mUIs.Values) {
			if (view.gameObject.activeSelf) {
				view.gameObject.SetActive(false);
				mHidden.Add(view);
			}
		}
	}

	public static void ShowAllUI()
	{
		foreach (UIBase view in mHidden) {
			view.gameObject.SetActive(true);
		}
		mHidden.Clear();
	}

	public static void Update()
	{
		// Iterates a copy because a screen's Update may close a screen, as UIMsgHint does.
		foreach (UIBase view in new List<UIBase>(mUIs.Values)) {
			if (view.Inited) {
				view.Update();
			}
		}
	}

	private static void OnUIReFresh(object args)
	{
		foreach (UIBase view in new List<UIBase>(mUIs.Values)) {
			if (view.Inited) {
				view.UIFresh(args);
			}
		}
	}
}
