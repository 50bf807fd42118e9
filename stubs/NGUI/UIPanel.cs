// Stand-in for NGUI's containers and controls (UIRoot, UIPanel, UIScrollView, UISlider, UIScrollBar): state only.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// <summary>
    /// Sets a fixed scale for a 640-unit height, where NGUI's UIRoot recomputes it from the screen.
    /// </summary>
    void Awake()
    {
        float s = 2f / 640f;
        transform.localScale = new Vector3(s, s, s);
    }
}

public class UIPanel : MonoBehaviour
{
    public int sortingOrder;
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onMomentumMove;

    public UIPanel panel
    {
        get
        {
            UIPanel p = GetComponent<UIPanel>();
            if (p == null) p = gameObject.AddComponent<UIPanel>();
            return p;
        }
    }
}

public class UISlider : MonoBehaviour
{
    float mValue;

    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIScrollBar : UISlider
{
}
