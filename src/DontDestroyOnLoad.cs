/*
 * Keeps this GameObject alive across scene loads from the moment it wakes.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DontDestroyOnLoad : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
