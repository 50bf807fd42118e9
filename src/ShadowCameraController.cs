/*
 * Moves this object to a target's position every frame and exposes the most recently awakened
 * instance as Instance. The first frame a target is set, the child ShadowPlane is switched on.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class ShadowCameraController : MonoBehaviour
{
    public static ShadowCameraController        Instance = null;
    // 目标
    private Transform                           mTarget;
    // Plane
    private GameObject                          mPlane;
    
    public void SetTarget(Transform t)
    {
        this.mTarget = t;
    }

    void Awake()
    {
        Instance = this;
        // FindChild returns null when no child named ShadowPlane exists, so reading .gameObject
        // here would then throw.
        mPlane = transform.FindChild("ShadowPlane").gameObject;

    }

    void Update()
    {
        if (mTarget == null)
            return;

        if (mTarget != null)
        {
            if (mPlane != null && mPlane.activeSelf == false)
            {
                mPlane.SetActive(true);
 
            }


            transform.position = mTarget.position;
        }
    }


    void Destroy()
    {
         mTarget = null;

    }

}
