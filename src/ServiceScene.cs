/// <summary>
/// Caches the main RoleObject and rebuilds it whenever the database instance for the user-info path
/// differs from the one the role wraps.
/// </summary>
public class ServiceScene
{
    RoleObject mRole;

    public RoleObject GetMainRole()
    {
        CDBInstance db = CDataBaseManager.GetDBInstance(GameConfig.DBUserInfoLocalPath);
        if (mRole == null || mRole.DB != db) {
            mRole = new RoleObject(db);
        }
        return mRole;
    }

    public int GetRandomNpcId()
    {
        return GetMainRole().NextNpcId();
    }
}
