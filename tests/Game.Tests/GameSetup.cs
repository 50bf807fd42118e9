using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Gives each test a fresh engine with its persistentDataPath in a new temporary folder.
public abstract class GameTest : IDisposable
{
	protected readonly string mDataPath;

	protected GameTest()
	{
		mDataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(mDataPath);
		Engine.Reset(mDataPath);
		CDataBaseManager.CloseAll();
		GameConfig.DBUserInfoLocalPath = Path.Combine(mDataPath, "UserInfo_Format.db");
	}

	// Runs frames for that much game time, as the host's `wait` does.
	protected static void Wait(float seconds)
	{
		float until = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < until) {
			Engine.Frame();
		}
	}

	public virtual void Dispose()
	{
		Engine.Reset(mDataPath);
		CDataBaseManager.CloseAll();
		try {
			Directory.Delete(mDataPath, true);
		} catch (IOException) {
		}
	}
}
