/*
 * Static registry that runs IMonoBase scripts by hand: Reg calls Awake once for each new script,
 * and UnReg calls OnDestroy only if the script was listed. Update calls Start on a script's first
 * tick and Update on every tick.
 */
using System.Collections.Generic;

public class SceneScriptManager {
	private static List<IMonoBase> mScripts = new List<IMonoBase>();

	public static void Reg(IMonoBase mono)
	{
		if (mScripts.Contains(mono)) {
			return;
		}
		mScripts.Add(mono);
		mono.Awake();
	}

	public static void UnReg(IMonoBase mono)
	{
		if (mScripts.Remove(mono)) {
			mono.OnDestroy();
		}
	}

	public static IMonoBase GetIMonoBase(string className)
	{
		return mScripts.Find(m => m.ClassName == className);
	}

	public static void Update()
	{
		// Loops over a copy so scripts can register or unregister during the tick; scripts removed
		// mid-tick are skipped.
		foreach (IMonoBase mono in mScripts.ToArray()) {
			if (!mScripts.Contains(mono)) {
				continue;
			}
			if (!mono.Started) {
				mono.Start();
				mono.Started = true;
			}
			mono.Update();
		}
	}
}
