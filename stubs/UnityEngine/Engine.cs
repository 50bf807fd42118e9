// Stand-in for Unity's engine API: the frame loop that the host and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
public static class Engine {
    public static bool QuitRequested;
    internal static List<GameObject> sObjects = new List<GameObject>();
    internal static List<Behaviour> sBehaviours = new List<Behaviour>();
    internal static List<Collider> sColliders = new List<Collider>();
    internal static List<Coroutine> sCoroutines = new List<Coroutine>();
    internal static List<Object> sDestroys = new List<Object>();
    internal static string sLevel;
    internal static AsyncOperation sLevelOp;
    static HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
    static Dictionary<long, Collider[]> sTouching = new Dictionary<long, Collider[]>();
    static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

    public static void Reset(string persistentDataPath) {
        foreach (GameObject go in RootObjects()) DoDestroy(go);
        sObjects.Clear(); sBehaviours.Clear(); sColliders.Clear(); sCoroutines.Clear();
        sDestroys.Clear(); sPressed.Clear(); sTouching.Clear();
        sLevel = null; sLevelOp = null; QuitRequested = false;
        Time.Reset();
        Input.sUp.Clear();
        Random.sRandom = new System.Random(1);
        Resources.sCache.Clear();
        Application.targetFrameRate = -1;
        Application.loadedLevelName = "";
        Application.persistentDataPath = persistentDataPath;
        System.IO.Directory.CreateDirectory(persistentDataPath);
        PlayerPrefs.Load();
    }

    public static void Frame() {
        float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
        Time.Advance(step);
        Input.sUp = sPressed;
        sPressed = new HashSet<KeyCode>();
        sObjects.RemoveAll(g => g.mDestroyed);
        sBehaviours.RemoveAll(b => !b.Alive());
        sColliders.RemoveAll(c => !c.Alive());
        sCoroutines.RemoveAll(c => c.mDone);
        Behaviour[] bs = sBehaviours.ToArray();
        foreach (Behaviour b in bs) {
            if (!b.mAwoken || b.mStarted || !b.mEnabled || !b.Alive() || !b.gameObject.activeInHierarchy) continue;
            b.mStarted = true;
            IEnumerator r = Send(b, "Start") as IEnumerator;
            if (r != null && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine(r);
        }
        while (Time.sFixedTime + Time.fixedDeltaTime <= Time.time) {
            Time.sFixedTime += Time.fixedDeltaTime;
            foreach (Behaviour b in bs) if (b.Runs()) Send(b, "FixedUpdate");
        }
        Triggers();
        foreach (Behaviour b in bs) if (b.Runs()) Send(b, "Update");
        foreach (Coroutine c in sCoroutines.ToArray()) {
            if (c.mDone || c.mFrame == Time.frameCount) continue;
            if (!c.mOwner.Alive()) c.mDone = true;
            else if (c.Ready()) c.Step();
        }
        foreach (Behaviour b in bs) if (b.Runs()) Send(b, "LateUpdate");
        Object[] due = sDestroys.ToArray();
        sDestroys.Clear();
        foreach (Object o in due) DoDestroy(o);
        if (sLevel != null) {
            foreach (GameObject go in RootObjects()) if (!go.mKeep) DoDestroy(go);
            sLevelOp.isDone = true;
            Application.loadedLevelName = sLevel;
            sLevel = null;
        }
    }

    public static void PressKey(KeyCode key) { sPressed.Add(key); }

    public static List<GameObject> RootObjects() {
        return sObjects.FindAll(g => !g.mDestroyed && g.mTransform.mParent == null);
    }

    internal static void Track(Component c) {
        if (c.gameObject.mAsset) return;
        if (c is Behaviour) sBehaviours.Add((Behaviour)c);
        if (c is Collider) sColliders.Add((Collider)c);
    }

    internal static void Wake(Component c) {
        Behaviour b = c as Behaviour;
        if (b == null || b.mAwoken) return;
        b.mAwoken = true;
        Send(b, "Awake");
        if (b.mEnabled && b.Alive()) Send(b, "OnEnable");
    }

    internal static void Activate(GameObject go, bool on) {
        if (go.mAsset) return;
        foreach (Component c in go.mComps.ToArray()) {
            Behaviour b = c as Behaviour;
            if (b == null || !b.Alive()) continue;
            if (on) {
                if (!b.mAwoken) Wake(b);
                else if (b.mEnabled) Send(b, "OnEnable");
            } else if (b.mAwoken) {
                if (b.mEnabled) Send(b, "OnDisable");
                foreach (Coroutine co in sCoroutines) if (co.mOwner == b) co.mDone = true;
            }
        }
        foreach (Transform t in go.mTransform.mChildren.ToArray()) if (t.gameObject.mActive) Activate(t.gameObject, on);
    }

    internal static void DoDestroy(Object o) {
        if ((object)o == null || o.mDestroyed) return;
        GameObject go = o as GameObject;
        if (go != null) {
            foreach (Transform t in go.mTransform.mChildren.ToArray()) DoDestroy(t.gameObject);
            foreach (Component c in go.mComps.ToArray()) if (!(c is Transform)) DoDestroy(c);
            if (go.mTransform.mParent != null) go.mTransform.mParent.mChildren.Remove(go.mTransform);
            go.mTransform.mDestroyed = true;
        } else if (o is Transform) return;
        Component comp = o as Component;
        if (comp != null) {
            Behaviour b = comp as Behaviour;
            if (b != null && b.mAwoken) {
                if (b.mEnabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            comp.gameObject.mComps.Remove(comp);
        }
        o.mDestroyed = true;
    }

    internal static object Send(Component c, string message, params object[] args) {
        Type type = c.GetType();
        string key = type.FullName + ":" + message + ":" + args.Length;
        MethodInfo m;
        if (!sMethods.TryGetValue(key, out m)) {
            for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == message && mi.GetParameters().Length == args.Length) { m = mi; break; }
            sMethods[key] = m;
        }
        if (m == null) return null;
        try { return m.Invoke(c, args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
    }

    internal static void SendAll(GameObject go, string message, object arg) {
        foreach (Component c in go.mComps.ToArray()) if (c is MonoBehaviour && c.Alive()) Send(c, message, arg);
    }

    static void Triggers() {
        var now = new Dictionary<long, Collider[]>();
        List<Collider> live = sColliders.FindAll(c => c.Alive() && c.enabled && c.gameObject.activeInHierarchy);
        foreach (Collider a in live) {
            if (!a.isTrigger) continue;
            foreach (Collider b in live) {
                if (b == a || (b.isTrigger && b.mId < a.mId) || !a.bounds.Intersects(b.bounds)) continue;
                long k = Math.Min(a.mId, b.mId) * 0x100000000L + Math.Max(a.mId, b.mId);
                now[k] = new Collider[] { a, b };
            }
        }
        foreach (var p in now) if (!sTouching.ContainsKey(p.Key)) {
            SendAll(p.Value[0].gameObject, "OnTriggerEnter", p.Value[1]);
            SendAll(p.Value[1].gameObject, "OnTriggerEnter", p.Value[0]);
        }
        foreach (var p in sTouching) if (!now.ContainsKey(p.Key) && live.Contains(p.Value[0]) && live.Contains(p.Value[1])) {
            SendAll(p.Value[0].gameObject, "OnTriggerExit", p.Value[1]);
            SendAll(p.Value[1].gameObject, "OnTriggerExit", p.Value[0]);
        }
        sTouching = now;
    }
}
}
