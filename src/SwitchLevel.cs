/// <summary>
/// Unloads FightManager when the current scene name contains "Fight", then registers a LoadingWatch
/// that holds the target scene name.
/// </summary>
public class SwitchLevel {
	public static void LoadLevel(string name)
	{
		if (UnityEngine.Application.loadedLevelName.Contains("Fight")) {
			FightManager.GetInstance().UnLoad();
		}
		LoadingWatch watch = new LoadingWatch();
		watch.ClassName = "LoadingWatch";
		watch.SetNextLoadingSceneName(name);
		SceneScriptManager.Reg(watch);
	}
}
