// Stand-in for Unity's engine API: Transform.
using System.Collections.Generic;

namespace UnityEngine {
public class Transform : Component {
    internal Transform mParent;
    internal List<Transform> mChildren = new List<Transform>();
    internal Vector3 mLocalPos;
    internal Quaternion mLocalRot = Quaternion.identity;
    internal Vector3 mLocalScale = Vector3.one;

    public Vector3 localPosition { get { return mLocalPos; } set { mLocalPos = value; } }
    public Quaternion localRotation { get { return mLocalRot; } set { mLocalRot = value; } }
    public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
    public Vector3 localEulerAngles { get { return mLocalRot.eulerAngles; } set { mLocalRot = Quaternion.Euler(value); } }
    public Vector3 position {
        get { return mParent == null ? mLocalPos : mParent.TransformPoint(mLocalPos); }
        set { mLocalPos = mParent == null ? value : mParent.InverseTransformPoint(value); }
    }
    public Quaternion rotation {
        get { return mParent == null ? mLocalRot : mParent.rotation * mLocalRot; }
        set { mLocalRot = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
    }
    public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
    public Vector3 lossyScale {
        get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
    }
    public Vector3 forward {
        get { return rotation * Vector3.forward; }
        set { rotation = Quaternion.LookRotation(value); }
    }
    public Vector3 TransformPoint(Vector3 p) {
        Vector3 v = mLocalPos + mLocalRot * Vector3.Scale(mLocalScale, p);
        return mParent == null ? v : mParent.TransformPoint(v);
    }
    public Vector3 InverseTransformPoint(Vector3 p) {
        if (mParent != null) p = mParent.InverseTransformPoint(p);
        Vector3 v = Quaternion.Inverse(mLocalRot) * (p - mLocalPos);
        return new Vector3(v.x / mLocalScale.x, v.y / mLocalScale.y, v.z / mLocalScale.z);
    }

    public Transform parent {
        get { return mParent; }
        set { SetParent(value); }
    }
    void SetParent(Transform p) {
        if (p == mParent) return;
        Vector3 pos = position, scale = lossyScale;
        Quaternion rot = rotation;
        bool was = gameObject.activeInHierarchy;
        if (mParent != null) mParent.mChildren.Remove(this);
        mParent = p;
        if (p != null) p.mChildren.Add(this);
        position = pos;
        rotation = rot;
        Vector3 ps = p == null ? Vector3.one : p.lossyScale;
        mLocalScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
        if (was != gameObject.activeInHierarchy) Engine.Activate(gameObject, !was);
    }
    public int childCount { get { return mChildren.Count; } }
    public Transform GetChild(int index) { return mChildren[index]; }
    public Transform Find(string name) { return FindPath(name, false); }
    public Transform FindChild(string name) { return FindPath(name, false); }
    internal Transform FindPath(string path, bool create) {
        Transform t = this;
        foreach (string part in path.Split('/')) {
            Transform next = null;
            foreach (Transform c in t.mChildren) if (c.name == part) { next = c; break; }
            if (next == null) {
                // Under a blank object, a missing child is made on the spot, so the lookup gives
                // null only outside blank objects. Unity's Find gives null for any missing child.
                if (!create && !t.gameObject.mBlank) return null;
                next = GameObject.Blank(part, t).mTransform;
            }
            t = next;
        }
        return t;
    }
}
}
