// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture): they keep their state and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    int mWidth = 100;
    int mHeight = 100;

    public float alpha { get { return color.a; } set { color.a = value; } }
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
        Vector3 s = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(s.x), Mathf.Sign(s.y), 1f);
    }
}

public class UILabel : UIWidget
{
    public int fontSize = 16;
    public int spacingX;
    string mText = "";

    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
    public string spriteName;
    float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
