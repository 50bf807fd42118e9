// Stand-in for Unity's engine API: NavMeshAgent, keeping the settings the code gives it.
namespace UnityEngine {
public class NavMeshAgent : Behaviour {
    public float speed { get; set; }
    public int avoidancePriority { get; set; }
    public NavMeshAgent() { speed = 3.5f; avoidancePriority = 50; }
}
}
