/*
 * Base for each screen. UIManager binds it to an instantiated root, a path and a sort order, then
 * drives OnInit, Update, UIFresh and Destroy over its life.
 */
using UnityEngine;

public class UIBase {
	private GameObject mRoot;
	private string mPath;
	private int mSortOrder;
	private bool mInited;

	public GameObject gameObject {
		get { return mRoot; }
	}

	public Transform transform {
		// Returns null once the view is unbound, as happens after UIManager releases it.
		get { return mRoot == null ? null : mRoot.transform; }
	}

	public GameObject UIRoot {
		get { return mRoot; }
	}

	public string UIPath {
		get { return mPath; }
	}

	public bool Inited {
		get { return mInited; }
		set { mInited = value; }
	}

	public void Bind(string path, GameObject root, int sortOrder)
	{
		mPath = path;
		mRoot = root;
		mSortOrder = sortOrder;
	}

	public T GetComponent<T>() where T : Component
	{
		return mRoot.GetComponent<T>();
	}

	public void SetSortOrder(UIPanel panel)
	{
		// Puts a nested panel one above this screen, inside the gap of 10 that UIManager leaves
		// between screens.
		panel.sortingOrder = mSortOrder + 1;
	}

	public virtual void OnInit()
	{
		GetComponent<UIPanel>().sortingOrder = mSortOrder;
	}

	public virtual void UIFresh(object args)
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Destroy()
	{
		mInited = false;
	}

	// The shops' buy sound, on the screen's content when sound is on.
	public void PlayBuySuccessedSound()
	{
		AudioSource source = transform.FindChild("content/CC").GetComponent<AudioSource>();
		if (source != null && IHelp.GetSound() == 1)
		{
			source.PlayDelayed(0.2f);
		}
	}
}
