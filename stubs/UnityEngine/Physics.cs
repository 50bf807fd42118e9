// Stand-in for Unity's engine API: colliders (whether they take touches, and the box the code gives them).
namespace UnityEngine {
public class Collider : Component {
    public bool enabled { get; set; }
    public Collider() { enabled = true; }
}

public class BoxCollider : Collider {
    public Vector3 center { get; set; }
    public Vector3 size { get; set; }
}
}
