// Stand-in for Unity's engine API: Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
public class Component : Object {
    internal GameObject mGameObject;
    public GameObject gameObject { get { return mGameObject; } }
    public Transform transform { get { return mGameObject.mTransform; } }
    public override string name {
        get { return mGameObject != null ? mGameObject.name : mName; }
        set { if (mGameObject != null) mGameObject.name = value; else mName = value; }
    }
    internal override bool Alive() { return !mDestroyed && (mGameObject == null || !mGameObject.mDestroyed); }
    internal virtual void OnCloned() { }
    public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
    public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
    public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }
    public T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }
}

public class Behaviour : Component {
    internal bool mEnabled = true, mAwoken, mStarted;
    public bool enabled {
        get { return mEnabled; }
        // Setting enabled here sends no OnEnable or OnDisable message, though Unity sends them.
        set { mEnabled = value; }
    }
    internal bool Runs() { return mStarted && mEnabled && Alive() && mGameObject.activeInHierarchy; }
    internal override void OnCloned() { mAwoken = false; mStarted = false; }
}

public class MonoBehaviour : Behaviour {
    public Coroutine StartCoroutine(IEnumerator routine) {
        if (!gameObject.activeInHierarchy) {
            Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
            return null;
        }
        Coroutine c = new Coroutine(this, routine);
        Engine.sCoroutines.Add(c);
        c.Step();
        return c;
    }
}

public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction {
    internal float mSeconds;
    public WaitForSeconds(float seconds) { mSeconds = seconds; }
}

public sealed class Coroutine : YieldInstruction {
    internal MonoBehaviour mOwner;
    internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
    internal bool mDone;
    internal object mWait;
    internal float mWake;
    internal int mFrame;
    internal Coroutine(MonoBehaviour owner, IEnumerator routine) { mOwner = owner; mStack.Push(routine); }
    internal bool Ready() {
        if (mWait is WaitForSeconds) return Time.time >= mWake;
        if (mWait is WWW) return ((WWW)mWait).isDone;
        if (mWait is AsyncOperation) return ((AsyncOperation)mWait).isDone;
        if (mWait is Coroutine) return ((Coroutine)mWait).mDone;
        return true;
    }
    internal void Step() {
        mFrame = Time.frameCount;
        while (!mDone) {
            IEnumerator top = mStack.Peek();
            bool moved;
            try { moved = top.MoveNext(); } catch (Exception e) { Debug.LogException(e); mDone = true; return; }
            if (!moved) {
                mStack.Pop();
                if (mStack.Count == 0) mDone = true;
                continue;
            }
            mWait = top.Current;
            if (mWait is IEnumerator) { mStack.Push((IEnumerator)mWait); continue; }
            if (mWait is WaitForSeconds) mWake = Time.time + ((WaitForSeconds)mWait).mSeconds;
            else if (mWait is Coroutine && ((Coroutine)mWait).mDone) continue;
            return;
        }
    }
}
}
