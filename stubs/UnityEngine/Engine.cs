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
    internal static List<Coroutine> sCoroutines = new List<Coroutine>();
    internal static List<Object> sDestroys = new List<Object>();
    internal static string sLevel;
    internal static AsyncOperation sLevelOp;
    static HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
    static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

    public static void Reset(string persistentDataPath) {
        foreach (GameObject go in RootObjects()) DoDestroy(go);
        sObjects.Clear(); sBehaviours.Clear(); sCoroutines.Clear();
        sDestroys.Clear(); sPressed.Clear();
        sLevel = null; sLevelOp = null; QuitRequested = false;
        Time.Reset();
        Input.sUp.Clear(); Input.sMouse = Vector3.zero;
        Random.sRandom = new System.Random(1);
        Resources.sCache.Clear();
        Application.targetFrameRate = -1;
        Application.loadedLevelName = "";
        Application.persistentDataPath = persistentDataPath;
        System.IO.Directory.CreateDirectory(persistentDataPath);
        PlayerPrefs.Load();
    }

    public static void Frame() {
        // Time advances by a fixed step, 1/targetFrameRate or 1/30 when none is set, rather than
        // by measured time as in Unity.
        float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
        Time.Advance(step);
        Input.sUp = sPressed;
        sPressed = new HashSet<KeyCode>();
        sObjects.RemoveAll(g => g.mDestroyed);
        sBehaviours.RemoveAll(b => !b.Alive());
        sCoroutines.RemoveAll(c => c.mDone);
        Behaviour[] bs = sBehaviours.ToArray();
        foreach (Behaviour b in bs) {
            if (!b.mAwoken || b.mStarted || !b.mEnabled || !b.Alive() || !b.gameObject.activeInHierarchy) continue;
            b.mStarted = true;
            IEnumerator r = Send(b, "Start") as IEnumerator;
            if (r != null && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine(r);
        }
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
        // A level load completes at the end of the frame that asked for it and only destroys roots
        // not kept and renames the level; no objects of the new level are created, as Unity would.
        if (sLevel != null) {
            foreach (GameObject go in RootObjects()) if (!go.mKeep) DoDestroy(go);
            sLevelOp.isDone = true;
            Application.loadedLevelName = sLevel;
            sLevel = null;
        }
    }

    public static void PressKey(KeyCode key) { sPressed.Add(key); }

    public static void MovePointer(float x, float y) { Input.sMouse = new Vector3(x, y, 0f); }

    public static List<GameObject> RootObjects() {
        return sObjects.FindAll(g => !g.mDestroyed && g.mTransform.mParent == null);
    }

    internal static void Track(Component c) {
        if (!c.gameObject.mAsset && c is Behaviour) sBehaviours.Add((Behaviour)c);
    }

    internal static void Wake(Component c) {
        Behaviour b = c as Behaviour;
        if (b == null || b.mAwoken) return;
        b.mAwoken = true;
        Send(b, "Awake");
    }

    /// <summary>
    /// Activation here sends Awake only, and deactivation only stops the object's coroutines; no
    /// OnEnable or OnDisable is sent as in Unity.
    /// </summary>
    internal static void Activate(GameObject go, bool on) {
        if (go.mAsset) return;
        foreach (Component c in go.mComps.ToArray()) {
            Behaviour b = c as Behaviour;
            if (b == null || !b.Alive()) continue;
            if (on) Wake(b);
            else foreach (Coroutine co in sCoroutines) if (co.mOwner == b) co.mDone = true;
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
            if (b != null && b.mAwoken) Send(b, "OnDestroy");
            comp.gameObject.mComps.Remove(comp);
        }
        o.mDestroyed = true;
    }

    internal static object Send(Component c, string message) {
        Type type = c.GetType();
        string key = type.FullName + ":" + message;
        MethodInfo m;
        if (!sMethods.TryGetValue(key, out m)) {
            for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == message && mi.GetParameters().Length == 0) { m = mi; break; }
            sMethods[key] = m;
        }
        if (m == null) return null;
        try { return m.Invoke(c, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
    }
}
}
