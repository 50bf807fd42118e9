// Stand-in for NGUI's helpers and plain components (NGUITools, BetterList, UIAtlas, UIButtonScale, UIPlaySound).
using UnityEngine;

public static class NGUITools
{
    public static bool MUTE;

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        return trans == null ? null : trans.GetComponentInParent<T>();
    }
}

public class BetterList<T>
{
}

public class UIAtlas : MonoBehaviour
{
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIPlaySound : MonoBehaviour
{
}
