using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController Instance = null;
    private Transform mTarget;
    private Vector3 mOffset = new Vector3(0f, 10f, -10f);

    void Awake()
    {
        Instance = this;
        transform.rotation = Quaternion.Euler(45f, 0f, 0f);
    }

    public void SetTarget(Transform t)
    {
        mTarget = t;
    }

    // Widens or narrows the view by the given percent (the win pose's -72 zooms in on the hero).
    public void SetFov(float fov)
    {
        Camera camera = GetComponent<Camera>();
        camera.fieldOfView = camera.fieldOfView * (1f + fov / 100f);
    }

    void LateUpdate()
    {
        if (mTarget != null)
        {
            transform.position = mTarget.position + mOffset;
        }
    }
}
