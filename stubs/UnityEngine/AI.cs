// Stand-in for Unity's engine API: NavMeshAgent, keeping the settings the code gives it and moving its transform toward its destination at its speed.
namespace UnityEngine {
public class NavMeshAgent : Behaviour {
    bool mMoving;
    Vector3 mDestination;
    public float speed { get; set; }
    public int avoidancePriority { get; set; }
    public NavMeshAgent() { speed = 3.5f; avoidancePriority = 50; }
    public bool SetDestination(Vector3 target) { mDestination = target; mMoving = true; return true; }
    public void Stop() { mMoving = false; }
    void Update() {
        if (!mMoving) return;
        Vector3 d = mDestination - transform.position;
        float step = speed * Time.deltaTime;
        if (d.magnitude <= step) { transform.position = mDestination; mMoving = false; }
        else transform.position = transform.position + d / d.magnitude * step;
    }
}
}
