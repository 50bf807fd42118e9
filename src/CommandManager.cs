/*
 * Lazily made singleton that holds the RoleController of the role given to SetRole, so the HUD can
 * command that hero; UnLoad forgets the controller.
 */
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

    private RoleController mController;

    public void SetRole(GameObject role)
    {
        // Stores null if the role has no RoleController.
        mController = role.GetComponent<RoleController>();
    }

    public RoleController GetMainRoleController()
    {
        return mController;
    }

    public void ResetCommand()
    {
        // SetRole must have run first; unlike SetAttackCommand, this method doesn't check for a
        // missing controller.
        mController.SetCommandNone();
    }

    // The HUD's attack button: the controlled hero goes for the nearest enemy and strikes.
    public void SetAttackCommand()
    {
        if (mController != null)
        {
            mController.SetCommandAttack();
        }
    }

    public void UnLoad()
    {
        mController = null;
    }
}
