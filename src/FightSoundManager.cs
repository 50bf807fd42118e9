/*
 * Plays fight sounds through one AudioSource per clip path, all attached to a single GameObject
 * that is created on first use. The first request for a path adds a source and loads its clip from
 * the resource manager; later requests reuse that source. SetStaticSoundPath preloads a path
 * without playing it, and Destroy removes the object and forgets every source.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightSoundManager {
	private static FightSoundManager _self;
	public static FightSoundManager Instance {
		get {
			if (_self == null) {
				_self = new FightSoundManager();
			}
			return _self;
		}
	}

	private GameObject mRoot;
	private Dictionary<string, AudioSource> mSources = new Dictionary<string, AudioSource>();

	private AudioSource GetSource(string path)
	{
		// Unity's null check is also true once the root has been destroyed. The cached sources
		// died with it, so they are dropped before a new root is built.
		if (mRoot == null) {
			mRoot = new GameObject("FightSoundManager");
			mSources.Clear();
		}
		AudioSource source;
		if (!mSources.TryGetValue(path, out source)) {
			source = mRoot.AddComponent<AudioSource>();
			source.clip = IResManager.Instance.GetRes(path, ComTool.GetABNameByPath(path)) as AudioClip;
			mSources.Add(path, source);
		}
		return source;
	}

	public void SetStaticSoundPath(string path)
	{
		GetSource(path);
	}

	public void PlaySound(string path)
	{
		// For an empty path, or while the sound setting reads 0, nothing is loaded or played.
		if (string.IsNullOrEmpty(path) || IHelp.GetSound() == 0) {
			return;
		}
		GetSource(path).Play();
	}

	public void Destroy()
	{
		if (mRoot != null) {
			Object.Destroy(mRoot);
		}
		mRoot = null;
		mSources.Clear();
	}
}
