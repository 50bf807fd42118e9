/*
 * Creates one scroll-list entry only when it is needed and shows or hides it by position.
 * CreatDragItem stores a DragItemData and runs Start. Start multiplies the scales up the parent
 * chain, hooks OnDrag onto the nearest UIScrollView's momentum event and tries a first spawn.
 * IsSpawn projects the stored local position into world space. Once that point lies inside the
 * mLimit1..mLimit2 band on the scroll axis, Init clones the template. After that, each momentum
 * move checks the clone's world position and turns the clone on or off, until OnDestroy unhooks
 * the event.
 */
using UnityEngine;

public class UIDragItem {

    public UIScrollView scrollView;
    public GameObject root;
    /// <summary>
    /// Limits the extra ancestor hops in FindScrollView. The check runs after each lookup, so with
    /// 10 the loop can make up to 12 lookups after the first one.
    /// </summary>
    public int ParentCount = 10;

    /// <summary>
    /// Holds the scroll axis as text, copied from scrollView.movement. CheckLimit only acts on
    /// "Vertical" and "Horizontal".
    /// </summary>
    protected string movement = "Vertical";

    /// <summary>
    /// The world-space band on the scroll axis, open at both ends. An item spawns and stays active
    /// only inside it.
    /// </summary>
    protected float mLimit1 = -4;
    protected float mLimit2 = 4;
    protected Transform eg;
    protected DragItemData mParameter;
    private bool mStarted;
    protected bool mAlive;
    protected bool isSpawn;
    protected Vector3 mWorldPosition;
    /// <summary>
    /// The product of localScale from the parent up to the root. It is taken once in Start, so
    /// later scale changes are not seen.
    /// </summary>
    private Vector3 mWorldScale;

    public void CreatDragItem(DragItemData parameter)
    {
        mParameter = parameter;
        Start();
    }

    protected virtual void Start()
    {
        mStarted = true;
        // The scale must be known before IsSpawn runs, because IsSpawn uses it to project the
        // stored position.
        GetWorldScale(mParameter.parent);
        FindScrollView(mParameter.parent);
        IsSpawn();
    }

    
    private void FindScrollView(Transform tran)
    {
        // The search starts at the parent. The loop retries from each higher ancestor until a view
        // is found, the root is passed or ParentCount is exceeded.
        scrollView = NGUITools.FindInParents<UIScrollView>(tran);
        int count = 0;
        while (scrollView == null && tran != null)
        {
            tran = tran.parent;
            scrollView = NGUITools.FindInParents<UIScrollView>(tran);
            if (count > ParentCount)
            {
                break;
            }
            count++;
        }
        if (scrollView == null)
        {
            // With the base Start order, eg is still null here because IsSpawn runs after this
            // call. The message therefore shows the index.
            Debug.LogError("UI Drag Item :" + (eg != null ? eg.gameObject.name : mParameter.index.ToString()) + " Cannt Find UIScrollView");
            mAlive = false;
        }
        else
        {
            // Only momentum moves drive spawning and visibility. Without a view, the item is never
            // checked again after Start.
            scrollView.onMomentumMove += OnDrag;
            movement = scrollView.movement.ToString();
            mAlive = true;
        }
    }

    protected virtual void OnDrag()
    {
        // Spawning is retried on each move, so an item that began outside the band appears once it
        // is scrolled into it.
        if (!IsSpawn())
        {
            return;
        }

        GetShowItem();
    }

    public virtual void GetShowItem()
    {
        if (!isSpawn)
        {
            return;
        }

        if (scrollView != null)
        {

            // Uses the clone's real world position. IsSpawn instead projects the stored local
            // position.
            if (CheckLimit(eg.position, mLimit1, mLimit2))
            {
                SetItemActive(eg, true);
            }
            else
            {
                SetItemActive(eg, false);
            }

        }


    }

    
    public virtual bool CheckLimit(Vector3 value, float min, float max)
    {
        // The interval is open. With limits -4 and 4, y = 3.9 passes and y = 4 fails. Any other
        // movement value returns false.
        if(movement == "Vertical")
        {
            if (value.y > min && value.y < max)
            {
                return true;
            }
            return false;
        }
        else if (movement == "Horizontal")
        {
            if (value.x > min && value.x < max)
            {
                return true;
            }
            return false;
        }
        return false;

    }

    private void SetItemActive(Transform tran, bool active)
    {
        // Calls SetActive only when the state changes, so a momentum frame that leaves the state
        // as it is does no activation work.
        if (tran.gameObject.activeSelf != active)
        {
            tran.gameObject.SetActive(active);
        }
    }

    public virtual bool IsSpawn()
    {
        

        if (!isSpawn)
        {
            // Example: parent at (0,1,0), position (0,200,0) and an mWorldScale y of 0.0025 give y
            // = 1 + 0.5 = 1.5. That is inside -4..4, so Init runs and isSpawn becomes true.
            mWorldPosition = TransformWroldPoint(mParameter.position, mParameter.parent.position);

            if (CheckLimit(mWorldPosition, mLimit1, mLimit2))
            {
                Init();
                isSpawn = true;
            }
        }

        return isSpawn;

    }


    private void GetWorldScale(Transform tran)
    {
        // Example: own scale 1, parent 0.5 and root 0.0025 give 0.00125 on each axis.
        Transform parent = tran.parent;
        Vector3 scale = tran.localScale;
        while (parent != null)
        {
            Vector3 parentScale = parent.transform.localScale;
            scale = new Vector3(scale.x * parentScale.x, scale.y * parentScale.y, scale.z * parentScale.z);
            parent = parent.parent;
        }
        mWorldScale = scale;
    }

    private Vector3 TransformWroldPoint(Vector3 point, Transform tran)
    {
        Transform node = tran;
        Vector3 scale = tran.localScale;
        Vector3 result = point;
        while (node != null)
        {
            scale = node.transform.localScale;
            // Each step scales the running point by the node's localScale and adds the node's
            // localPosition, building the point from the inside out. Rotation is not applied.
            result = node.localPosition + new Vector3(result.x * scale.x, result.y * scale.y, result.z * scale.z);
            node = node.parent;
        }

        return result;
    }

    private Vector3 TransformWroldPoint(Vector3 point, Vector3 worldposition, Vector3 localposition)
    {
        // The per-axis scale is the ratio of the given world position to the local position.
        Vector3 scale = new Vector3(worldposition.x / localposition.x, worldposition.y / localposition.y, worldposition.z / localposition.z);
        point = worldposition + new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z);
        return point;
    }

    private Vector3 TransformWroldPoint(Vector3 point, Vector3 worldposition)
    {
        point = worldposition + new Vector3(point.x * mWorldScale.x, point.y * mWorldScale.y, point.z * mWorldScale.z);
        return point;
    }

    public virtual void Init()
    {
        GameObject go = GameObjectTool.Instantiate(mParameter.root);
        go.SetActive(true);
        go.name = mParameter.index + string.Empty;
        go.transform.parent = mParameter.parent;
        go.transform.localPosition = mParameter.position;
        go.transform.localScale = mParameter.scale;
        root = go;
        eg = go.transform;
    }

    public virtual void OnDestroy()
    {
        // Removing the OnDrag handler stops the scroll view from calling into this instance after
        // its clone is gone.
        GameObjectTool.Destroy(root);
        eg = null;
        root = null;
        mParameter = null;
        if (scrollView != null)
        {
            scrollView.onMomentumMove -= OnDrag;
        }
        scrollView = null;
    }

}

/// <summary>
/// Describes one entry: the template to clone, the parent to place it under, and its local position
/// and scale under that parent. The index becomes the clone's name.
/// </summary>
public class DragItemData
{
    public int index;

    public Vector3 position;

    public Vector3 scale;

    public Vector3 rotation;

    public GameObject root;

    public Transform parent;
}
