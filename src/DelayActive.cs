/*
 * Activates the assigned object once, mDelay seconds after this component starts; with no object
 * assigned, nothing is scheduled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class DelayActive : MonoBehaviour
{
    public float mDelay;

    public GameObject mObj;
    // Use this for initialization
    void Start()
    {
        if (mObj != null)
        {
            StartCoroutine(delay());
        }
    }

    private IEnumerator delay()
    {
        yield return new WaitForSeconds(mDelay);
        mObj.SetActive(true);
    }
}
