// Stand-in for Unity's engine API: textures, sound, animation, particles, renderers, materials and cameras (nothing drawn; sound, animation and particles log what they play).
using System;
using System.Collections.Generic;

namespace UnityEngine {
public class Texture : Object { }
public class RenderTexture : Texture { }

public class AudioClip : Object { }

public class AudioSource : Behaviour {
    public AudioClip clip { get; set; }
    public bool loop { get; set; }
    public float volume { get; set; }
    public void Play() { PlayDelayed(0f); }
    /// <summary>
    /// The delay is ignored and nothing is played; the call only logs, while Unity starts the clip
    /// after the delay.
    /// </summary>
    public void PlayDelayed(float delay) { Log("play"); }
    public void Pause() { Log("pause"); }
    void Log(string what) { Console.Error.WriteLine("[AudioSource] " + what + " " + (clip != null ? clip.name : name)); }
}

public class AnimationClip : Object {
    public float length { get; set; }
}

public class Animation : Behaviour {
    Dictionary<string, AnimationClip> mClips = new Dictionary<string, AnimationClip>();
    public AnimationClip GetClip(string name) {
        AnimationClip c;
        // On a blank object an unknown clip name yields a new one-second clip here, while Unity's
        // GetClip returns null for a clip the Animation lacks.
        if (!mClips.TryGetValue(name, out c) && gameObject.mBlank) mClips[name] = c = new AnimationClip { name = name, length = 1f };
        return c;
    }
    public void CrossFade(string animation) {
        if (GetClip(animation) != null) Console.Error.WriteLine("[Animation] " + name + " " + animation);
    }
}

public class ParticleSystem : Component {
    public void Play() { Console.Error.WriteLine("[ParticleSystem] play " + name); }
}

public class Material : Object {
    Dictionary<string, object> mProps = new Dictionary<string, object>();
    public void SetColor(string propertyName, Color color) { mProps[propertyName] = color; }
    public void SetFloat(string propertyName, float value) { mProps[propertyName] = value; }
    public void SetTexture(string propertyName, Texture texture) { mProps[propertyName] = texture; }
}

public class Renderer : Component {
    Material mMaterial;
    public Material material { get { return mMaterial ?? (mMaterial = new Material { name = name }); } }
}
public class MeshRenderer : Renderer { }

public class Camera : Behaviour {
    public float fieldOfView { get; set; }
    public Camera() { fieldOfView = 60f; }
    float Scale(float depth) {
        return Screen.height / 2f / (depth * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2f) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2f));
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
