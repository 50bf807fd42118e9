// Stand-in for NGUI's tweens (UITweener, TweenPosition, AnimatedAlpha): they advance over real time on the frame loop.
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float mFactor;

    protected void Update()
    {
        mFactor += duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        if (duration == 0f || mFactor > 1f)
        {
            mFactor = 1f;
            enabled = false;
        }
        OnUpdate(mFactor, !enabled);
    }

    public void ResetToBeginning()
    {
        mFactor = 0f;
        OnUpdate(0f, false);
    }

    protected virtual void OnUpdate(float factor, bool isFinished) { }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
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
