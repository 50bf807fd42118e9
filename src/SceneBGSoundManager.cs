/*
 * Lazily created singleton owning one looping AudioSource for scene background sound, on a
 * GameObject that survives scene loads. Play and Resume start playback only when IHelp.GetMusic()
 * is nonzero. Pause and Resume do nothing before a source exists. Destroy drops the source, so the
 * next call to GetSource builds a new one.
 */
using UnityEngine;

public class SceneBGSoundManager {
	private static SceneBGSoundManager _self;
	public static SceneBGSoundManager Instance {
		get {
			if (_self == null) {
				_self = new SceneBGSoundManager();
			}
			return _self;
		}
	}

	private AudioSource mSource;

	private AudioSource GetSource()
	{
		if (mSource == null) {
			GameObject go = new GameObject("SceneBGSoundManager");
			Object.DontDestroyOnLoad(go);
			mSource = go.AddComponent<AudioSource>();
			mSource.loop = true;
		}
		return mSource;
	}

	public void SetVolume(float volume)
	{
		GetSource().volume = volume;
	}

	public void Play(Object clip)
	{
		AudioSource source = GetSource();
		source.clip = clip as AudioClip;
		if (IHelp.GetMusic() != 0) {
			source.Play();
		}
	}

	public void Pause()
	{
		if (mSource != null) {
			mSource.Pause();
		}
	}

	public void Resume()
	{
		if (mSource != null && mSource.clip != null && IHelp.GetMusic() != 0) {
			mSource.Play();
		}
	}

	public void Destroy()
	{
		if (mSource != null) {
			Object.Destroy(mSource.gameObject);
		}
		mSource = null;
	}
}
