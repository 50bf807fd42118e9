using UnityEngine;

public class FlyData
{
}

public class RoleController : MonoBehaviour
{
    private int mId;

    public void SetId(int id)
    {
        mId = id;
    }

    public void ShowWuqiEffect(bool show)
    {
        throw new System.NotImplementedException();
    }

    public void SetCommandNone()
    {
        throw new System.NotImplementedException();
    }

    public void SetCommandPause()
    {
        throw new System.NotImplementedException();
    }

    public void SetCommandResume()
    {
        throw new System.NotImplementedException();
    }

    public void PlayWinAction(VoidDelegate callback)
    {
        throw new System.NotImplementedException();
    }

    public FlyData GetCurrentAttackFlyData(int index)
    {
        throw new System.NotImplementedException();
    }
}
