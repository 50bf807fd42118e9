// Stand-in for iTween: moves, rotates and scales a GameObject over game time on the frame loop, as the hash says.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only these four curves exist here. The real iTween has many more, and naming any other curve
    /// makes Launch throw from Enum.Parse.
    /// </summary>
    public enum EaseType { linear, easeOutCubic, easeOutExpo, easeOutBack }

    string mType;
    Hashtable mArgs;
    bool mLocal;
    bool mStarted;
    float mTime;
    float mDelay;
    float mRunning;
    EaseType mEase;
    Vector3 mFrom;
    Vector3 mTo;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move").From(); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale").From(); }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) t.Kill();
    }

    static iTween Launch(GameObject target, Hashtable args, string type)
    {
        iTween t = target.AddComponent<iTween>();
        t.mType = type;
        t.mArgs = new Hashtable();
        // Only time, delay, easetype, islocal, the position, rotation or scale vector, and x, y, z
        // are read. Callbacks such as oncomplete and keys such as looptype or speed do nothing
        // here, unlike in the real iTween.
        foreach (DictionaryEntry e in args) t.mArgs[e.Key.ToString().ToLower()] = e.Value;
        t.mLocal = t.mArgs.Contains("islocal") && (bool)t.mArgs["islocal"];
        t.mTime = t.F("time", 1f);
        t.mDelay = t.F("delay", 0f);
        object ease = t.mArgs["easetype"];
        t.mEase = ease == null ? EaseType.easeOutExpo : ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true);
        return t;
    }

    float F(string key, float value)
    {
        return mArgs.Contains(key) ? Convert.ToSingle(mArgs[key]) : value;
    }

    string Key()
    {
        return mType == "move" ? "position" : mType == "rotate" ? "rotation" : "scale";
    }

    Vector3 Target(Vector3 current)
    {
        Vector3 v = mArgs.Contains(Key()) ? (Vector3)mArgs[Key()] : current;
        return new Vector3(F("x", v.x), F("y", v.y), F("z", v.z));
    }

    Vector3 Get()
    {
        if (mType == "move") return mLocal ? transform.localPosition : transform.position;
        if (mType == "rotate") return mLocal ? transform.localEulerAngles : transform.eulerAngles;
        return transform.localScale;
    }

    void Set(Vector3 v)
    {
        if (mType == "move" && mLocal) transform.localPosition = v;
        else if (mType == "move") transform.position = v;
        else if (mType == "rotate" && mLocal) transform.localEulerAngles = v;
        else if (mType == "rotate") transform.eulerAngles = v;
        else transform.localScale = v;
    }

    void From()
    {
        Vector3 current = Get();
        Set(Target(current));
        mArgs[Key()] = current;
        mArgs.Remove("x");
        mArgs.Remove("y");
        mArgs.Remove("z");
    }

    void Kill()
    {
        enabled = false;
        Destroy(this);
    }

    void Begin()
    {
        mStarted = true;
        foreach (iTween t in GetComponents<iTween>())
        {
            if (t != this && t.mStarted && t.mType == mType) t.Kill();
        }
        mFrom = Get();
        mTo = Target(mFrom);
        if (mType == "rotate") mTo = new Vector3(Clerp(mFrom.x, mTo.x), Clerp(mFrom.y, mTo.y), Clerp(mFrom.z, mTo.z));
    }

    static float Clerp(float start, float end)
    {
        float d = end - start;
        return d < -180f ? end + 360f : d > 180f ? end - 360f : end;
    }

    float Ease(float start, float end, float v)
    {
        end -= start;
        switch (mEase)
        {
            case EaseType.linear: return start + end * v;
            case EaseType.easeOutCubic: v--; return end * (v * v * v + 1f) + start;
            case EaseType.easeOutBack: v--; return end * (v * v * (2.70158f * v + 1.70158f) + 1f) + start;
            default: return end * (1f - Mathf.Pow(2f, -10f * v)) + start;
        }
    }

    void Update()
    {
        if (!mStarted)
        {
            mDelay -= Time.deltaTime;
            if (mDelay > 0f) return;
            Begin();
        }
        mRunning += Time.deltaTime;
        float p = mTime > 0f ? Mathf.Clamp01(mRunning / mTime) : 1f;
        Set(p >= 1f ? mTo : new Vector3(Ease(mFrom.x, mTo.x, p), Ease(mFrom.y, mTo.y, p), Ease(mFrom.z, mTo.z, p)));
        if (p >= 1f) Kill();
    }
}
