// Stand-in for Unity's engine API: textures, sound, animation, particles, renderers, materials and cameras (state only, nothing drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine {
public class Texture : Object { }
public class RenderTexture : Texture { }

public class AudioClip : Object { }

public class AudioSource : Behaviour {
    float mStart = float.MaxValue;
    bool mPlaying;
    public AudioClip clip { get; set; }
    public bool loop { get; set; }
    public float volume { get; set; }
    public AudioSource() { volume = 1f; }
    public bool isPlaying { get { return mPlaying && Time.time >= mStart; } }
    public void Play() { PlayDelayed(0f); }
    public void PlayDelayed(float delay) {
        Console.Error.WriteLine("[AudioSource] play " + (clip != null ? clip.name : name));
        mPlaying = true;
        mStart = Time.time + delay;
    }
    public void Pause() { mPlaying = false; }
}

public class AnimationClip : Object {
    public float length { get; set; }
}

public class Animation : Behaviour {
    Dictionary<string, AnimationClip> mClips = new Dictionary<string, AnimationClip>();
    string mCurrent;
    float mStart;
    public AnimationClip GetClip(string name) {
        AnimationClip c;
        if (!mClips.TryGetValue(name, out c) && gameObject.mBlank) mClips[name] = c = new AnimationClip { name = name, length = 1f };
        return c;
    }
    public void CrossFade(string animation) {
        if (GetClip(animation) == null) return;
        mCurrent = animation;
        mStart = Time.time;
    }
    public bool IsPlaying(string name) { return mCurrent == name && Time.time < mStart + mClips[name].length; }
}

public class ParticleSystem : Component {
    public bool isPlaying { get; private set; }
    public void Play() {
        isPlaying = true;
        foreach (Transform t in transform.mChildren) foreach (Component c in t.gameObject.mComps) if (c is ParticleSystem) ((ParticleSystem)c).Play();
    }
}

public class Material : Object {
    Dictionary<string, object> mProps = new Dictionary<string, object>();
    internal Material() { }
    public Material(Material source) { name = source.name; mProps = new Dictionary<string, object>(source.mProps); }
    public void SetColor(string propertyName, Color color) { mProps[propertyName] = color; }
    public void SetFloat(string propertyName, float value) { mProps[propertyName] = value; }
    public void SetTexture(string propertyName, Texture texture) { mProps[propertyName] = texture; }
}

public class Renderer : Component {
    Material mMaterial;
    bool mOwn;
    public Material material {
        get {
            if (!mOwn) { mMaterial = mMaterial == null ? new Material { name = name } : new Material(mMaterial); mOwn = true; }
            return mMaterial;
        }
        set { mMaterial = value; mOwn = true; }
    }
    internal override void OnCloned() { mOwn = false; }
}
public class MeshRenderer : Renderer { }

public class Camera : Behaviour {
    public bool orthographic { get; set; }
    public float orthographicSize { get; set; }
    public float fieldOfView { get; set; }
    public Camera() { orthographicSize = 1f; fieldOfView = 60f; }
    float Scale(float depth) {
        return Screen.height / 2f / (orthographic ? orthographicSize : depth * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2f) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2f));
    }
    public Vector3 WorldToScreenPoint(Vector3 position) {
        Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        float s = Scale(l.z);
        return new Vector3(l.x * s + Screen.width / 2f, l.y * s + Screen.height / 2f, l.z);
    }
    public Vector3 ScreenToWorldPoint(Vector3 position) {
        float s = Scale(position.z);
        Vector3 l = new Vector3((position.x - Screen.width / 2f) / s, (position.y - Screen.height / 2f) / s, position.z);
        return transform.position + transform.rotation * l;
    }
}
}
