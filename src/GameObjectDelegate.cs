/*
 * Declares a callback type that takes one GameObject and returns nothing.
 */
using UnityEngine;

public delegate void GameObjectDelegate(GameObject go);
