// Stand-in for Unity's engine API: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine {
public sealed class GameObject : Object {
    internal List<Component> mComps = new List<Component>();
    internal Transform mTransform;
    internal bool mActive = true, mBlank, mAsset, mKeep;
    public string tag { get; set; }
    public int layer { get; set; }

    public GameObject(string name) : this(name, false) { }
    internal GameObject(string name, bool asset) {
        mName = name;
        tag = "Untagged";
        mAsset = asset;
        mTransform = new Transform();
        mTransform.mGameObject = this;
        mComps.Add(mTransform);
        if (!asset) Engine.sObjects.Add(this);
    }
    internal static GameObject Blank(string name, Transform parent) {
        GameObject go = new GameObject(name, parent != null && parent.gameObject.mAsset);
        go.mBlank = true;
        if (parent != null) { go.mTransform.mParent = parent; parent.mChildren.Add(go.mTransform); }
        return go;
    }

    public Transform transform { get { return mTransform; } }
    public GameObject gameObject { get { return this; } }
    public bool activeSelf { get { return mActive; } }
    public bool activeInHierarchy {
        get { return mActive && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); }
    }
    public void SetActive(bool value) {
        if (mActive == value) return;
        bool was = activeInHierarchy;
        mActive = value;
        if (was != activeInHierarchy) Engine.Activate(this, !was);
    }

    public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
    public Component GetComponent(Type type) {
        foreach (Component c in mComps) if (type.IsInstanceOfType(c)) return c;
        // On a blank object a missing concrete component is created and returned here, while
        // Unity's GetComponent returns null.
        if (mBlank && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
        return null;
    }
    public T[] GetComponents<T>() {
        var list = new List<T>();
        foreach (Component c in mComps) if (c is T) list.Add((T)(object)c);
        return list.ToArray();
    }
    public T[] GetComponentsInChildren<T>() {
        var list = new List<T>();
        Collect(this, list);
        return list.ToArray();
    }
    static void Collect<T>(GameObject go, List<T> list) {
        if (!go.activeInHierarchy) return;
        foreach (Component c in go.mComps) if (c is T) list.Add((T)(object)c);
        foreach (Transform t in go.mTransform.mChildren) Collect(t.gameObject, list);
    }
    public T GetComponentInParent<T>() {
        for (Transform t = mTransform; t != null; t = t.mParent) {
            if (!t.gameObject.activeInHierarchy) continue;
            foreach (Component c in t.gameObject.mComps) if (c is T) return (T)(object)c;
        }
        return default(T);
    }
    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public Component AddComponent(Type type) {
        Component c = (Component)Activator.CreateInstance(type, true);
        c.mGameObject = this;
        mComps.Add(c);
        Engine.Track(c);
        if (!mAsset && activeInHierarchy) Engine.Wake(c);
        return c;
    }

    public static GameObject Find(string name) {
        string[] parts = name.Trim('/').Split('/');
        GameObject found = null;
        bool any = false;
        foreach (GameObject go in Engine.sObjects) {
            if (!go.Alive() || go.name != parts[0] || parts.Length > 1 && go.mTransform.mParent != null) continue;
            any = true;
            if (parts.Length > 1 || go.activeInHierarchy) { found = go; break; }
        }
        if (found == null) {
            if (any) return null;
            // When no object of that name exists, this stub builds a blank root for it, while
            // Unity's Find returns null.
            found = Blank(parts[0], null);
        }
        Transform t = found.mTransform;
        if (parts.Length > 1) t = t.FindPath(name.Trim('/').Substring(parts[0].Length + 1), true);
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }
}
}
