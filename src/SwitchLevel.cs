public class SwitchLevel {
	public static void LoadLevel(string name)
	{
		LoadingWatch watch = new LoadingWatch();
		watch.ClassName = "LoadingWatch";
		watch.SetNextLoadingSceneName(name);
		SceneScriptManager.Reg(watch);
	}
}
