// Stand-in for Unity's engine API: colliders, with overlap of their bounds as the trigger test.
namespace UnityEngine {
public class Collider : Component {
    public bool enabled { get; set; }
    public bool isTrigger { get; set; }
    public Collider() { enabled = true; }
    public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
}

public class BoxCollider : Collider {
    public Vector3 center { get; set; }
    public Vector3 size { get; set; }
    public BoxCollider() { size = Vector3.one; }
    public override Bounds bounds {
        get {
            Vector3 s = Vector3.Scale(transform.lossyScale, size);
            return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
        }
    }
}
}
