// Stand-in for NGUI's tweens (UITweener, TweenPosition, AnimatedAlpha): they advance over real time on the frame loop.
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float mFactor;

    protected void Update()
    {
        mFactor += duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        if (mFactor >= 1f)
        {
            enabled = false;
        }
    }

    public void ResetToBeginning()
    {
        mFactor = 0f;
    }
}

public class TweenPosition : UITweener
{
}

public class AnimatedAlpha : MonoBehaviour
{
    public float alpha = 1f;

    void LateUpdate()
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.alpha = alpha;
    }
}
