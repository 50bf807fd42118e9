/*
 * Singleton registry for the fight. It keeps one main role, whose position others read, and a list
 * of enemy roles that SetEnemeyStop pauses together.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleManager
{
    private static RoleManager _self = null;
    public static RoleManager Instance
    {
        get
        {
            if (_self == null)
            {
                _self = new RoleManager();
            }
            return _self;
        }
    }

    private List<RoleController> mEnemyRoles = new List<RoleController>();
    private RoleController mMainRole;

    // Nothing here reads the heroes as a list: the fight follows the one set by SetMainRole.
    public void AddMainRole(RoleController role)
    {
    }

    public void SetMainRole(RoleController role)
    {
        mMainRole = role;
    }

    public void AddEnemyRole(RoleController role)
    {
        mEnemyRoles.Add(role);
    }

    public Vector3 GetMainRolePos()
    {
        // SetMainRole must have been called first.
        return mMainRole.transform.localPosition;
    }

    public void SetEnemeyStop()
    {
        // Drops destroyed roles first; Unity's null check is true for them, and calling into them
        // would fail.
        mEnemyRoles.RemoveAll(r => r == null);
        foreach (RoleController role in mEnemyRoles)
        {
            role.SetCommandPause();
        }
    }
}
