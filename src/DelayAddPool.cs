/*
 * Waits DelayTime seconds (3 unless changed in the Inspector) after start, then hands this
 * GameObject to ObjectPool.Instance.AddPool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class DelayAddPool : MonoBehaviour
{
    public float DelayTime=3;
        IEnumerator Start()
    {
        yield return new WaitForSeconds(DelayTime);
        ObjectPool.Instance.AddPool(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
