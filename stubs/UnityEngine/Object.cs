// Stand-in for Unity's engine API: Object, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
public class Object {
    static int sNextId;
    internal int mId = ++sNextId;
    internal bool mDestroyed;
    internal string mName = "";
    public virtual string name { get { return mName; } set { mName = value; } }
    public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    internal virtual bool Alive() { return !mDestroyed; }
    static bool IsAlive(Object o) { return (object)o != null && o.Alive(); }
    public static bool operator ==(Object a, Object b) {
        return (object)a == null || (object)b == null ? !IsAlive(a) && !IsAlive(b) : ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public static implicit operator bool(Object o) { return IsAlive(o); }
    public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && !Alive()); }
    public override int GetHashCode() { return mId; }

    public static void Destroy(Object obj) {
        if ((object)obj != null) Engine.sDestroys.Add(obj);
    }
    /// <summary>
    /// Only a GameObject is accepted here; Unity also takes a component and keeps its game object.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) {
        ((GameObject)target).mKeep = true;
    }

    public static Object Instantiate(Object original) {
        // Only a GameObject can be cloned here; Unity's Instantiate also accepts a component and
        // returns the matching component of the copy.
        GameObject src = (GameObject)original;
        var map = new Dictionary<Object, Object>();
        GameObject root = CloneTree(src, null, map);
        root.name = src.name + "(Clone)";
        foreach (Object o in map.Values) {
            Component c = o as Component;
            if (c != null && !(c is Transform)) Repoint(c, map);
        }
        if (root.activeInHierarchy) Engine.Activate(root, true);
        return root;
    }

    static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
        GameObject go = new GameObject(src.name, false);
        go.tag = src.tag; go.layer = src.layer; go.mActive = src.mActive; go.mBlank = src.mBlank;
        map[src] = go;
        map[src.transform] = go.transform;
        Transform t = go.transform, st = src.transform;
        t.mLocalPos = st.mLocalPos; t.mLocalRot = st.mLocalRot; t.mLocalScale = st.mLocalScale;
        if (parent != null) { t.mParent = parent; parent.mChildren.Add(t); }
        foreach (Component c in src.mComps) {
            if (c is Transform) continue;
            // Every field is copied here, serialized or not, while Unity's Instantiate copies only
            // serialized fields.
            Component n = (Component)c.MemberwiseClone();
            n.mId = ++sNextId;
            n.mGameObject = go;
            n.OnCloned();
            go.mComps.Add(n);
            Engine.Track(n);
            map[c] = n;
        }
        foreach (Transform ch in st.mChildren.ToArray()) CloneTree(ch.gameObject, t, map);
        return go;
    }

    static void Repoint(Component c, Dictionary<Object, Object> map) {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                object v = f.GetValue(c);
                Object o = v as Object, n;
                if (v is Delegate) f.SetValue(c, null);
                else if (o != null) {
                    if (map.TryGetValue(o, out n)) f.SetValue(c, n);
                } else if (v is Array || v is ICollection && v.GetType().IsGenericType) {
                    v = v is Array ? ((Array)v).Clone() : Activator.CreateInstance(v.GetType(), v);
                    IList list = v as IList;
                    if (list != null)
                        for (int i = 0; i < list.Count; i++)
                            if (list[i] is Object && map.TryGetValue((Object)list[i], out n)) list[i] = n;
                    f.SetValue(c, v);
                }
            }
        }
    }
}
}
