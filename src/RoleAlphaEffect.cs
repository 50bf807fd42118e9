/*
 * After SetAlphaHide is called, fades out the child named "1": each frame lowers _Alpha on its
 * renderer's material by 0.05 until the value is clamped at 0, which takes about twenty frames.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class RoleAlphaEffect : MonoBehaviour
{
    private bool mStart;
    private float mAlpha = 1.0f;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (mStart == false)
        {
            return;
        }

        // mAlpha is never reset, so calling SetAlphaHide again after a finished fade only
        // reapplies 0.
        mAlpha -= 0.05f;
        if (mAlpha < 0)
        {
            mAlpha = 0;
            mStart = false;
        }
        
        SetAlpha(mAlpha);
    }

    public void SetAlphaHide()
    {
        mStart =  true;

    }

    private void SetAlpha(float alpha)
    {
        transform.FindChild("1").GetComponent<Renderer>().material.SetFloat("_Alpha",alpha);
    }
}
