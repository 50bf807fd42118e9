/*
 * Shows a texture from Resources on this object's UITexture, adding that widget if it is missing.
 * SetData loads by path right away and sets the scale; a path that doesn't load as a Texture
 * leaves the widget empty. The mPath setter keeps the current scale, and ClearData empties the
 * path, the texture and the widget.
 */
using UnityEngine;

public class AsynTexture : MonoBehaviour {
	private string mTexPath;
	private Texture mTexture;

	public string mPath {
		get { return mTexPath; }
		set { SetData(value, transform.localScale); }
	}

	private UITexture GetWidget()
	{
		UITexture widget = GetComponent<UITexture>();
		if (widget == null) {
			widget = gameObject.AddComponent<UITexture>();
		}
		return widget;
	}

	public void SetData(string path, Vector3 scale)
	{
		mTexPath = path;
		mTexture = Resources.Load(path, typeof(Texture)) as Texture;
		transform.localScale = scale;
		GetWidget().mainTexture = mTexture;
	}

	public void ClearData()
	{
		mTexPath = null;
		mTexture = null;
		GetWidget().mainTexture = null;
	}

	public Texture GetTexture()
	{
		return mTexture;
	}
}
