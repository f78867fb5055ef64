using UnityEngine;

/// <summary>
/// NavMesh patrol that loops through points in order.
/// </summary>
public class Patrol : MonoBehaviour
{

    public Transform[] points;

    private int destPoint = 0;
    private UnityEngine.AI.NavMeshAgent agent;

    // Start is called before the first frame update
    void Start()
    {

        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();


        // Turning off auto braking keeps the agent from slowing down at each point, so it flows on
        // to the next.
        agent.autoBraking = false;

        GotoNextPoint();

    }

    void GotoNextPoint()
    {
        // With no points, the agent keeps its current destination.
        if (points.Length == 0)
            return;

        agent.destination = points[destPoint].position;
        destPoint = (destPoint + 1) % points.Length;
    }


    // Update is called once per frame
    void Update()
    {

        // Within 0.5 units, and once no path is being computed, it moves on to the next point.
        if (!agent.pathPending && agent.remainingDistance < 0.5f)
            GotoNextPoint();
    }
}
