/// <summary>
/// Closes the local user-info database at the path GameConfig gives.
/// </summary>
public class DBVersionManager {
	public static void CloseLocalDB()
	{
		CDataBaseManager.CloseDB(GameConfig.DBUserInfoLocalPath);
	}
}
