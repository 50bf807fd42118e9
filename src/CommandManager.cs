using UnityEngine;

public class CommandManager
{
    private static CommandManager _self = null;
    public static CommandManager GetInstance()
    {
        if (_self == null)
        {
            _self = new CommandManager();
        }
        return _self;
    }

    private GameObject mRole;
    private RoleController mController;

    public void SetRole(GameObject role)
    {
        mRole = role;
        mController = role.GetComponent<RoleController>();
    }

    public RoleController GetMainRoleController()
    {
        return mController;
    }

    public void ResetCommand()
    {
        throw new System.NotImplementedException();
    }

    public void SetAttackCommand()
    {
        throw new System.NotImplementedException();
    }

    public void UnLoad()
    {
        mRole = null;
        mController = null;
    }
}
