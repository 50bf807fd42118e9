using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController Instance = null;
    private Transform mTarget;

    void Awake()
    {
        Instance = this;
    }

    public void SetTarget(Transform t)
    {
        mTarget = t;
    }

    public void SetFov(float fov)
    {
        throw new System.NotImplementedException();
    }
}
