using UnityEngine;

/// <summary>
/// Sends the NavMesh agent away from the player when the player is within lookRadius.
/// </summary>
public class Run : MonoBehaviour
{
    Transform target;
    UnityEngine.AI.NavMeshAgent agent;

    public float lookRadius = 10f;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerManager.instance and its player must be set before this Start runs.
        target = PlayerManager.instance.player.transform;
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, lookRadius);
    }

    // Update is called once per frame
    void Update()
    {

        float distance = Vector3.Distance(target.position, transform.position);

        if (distance <= lookRadius)
        {
            // The destination lies as far beyond this agent as the player is behind it.
            agent.SetDestination(transform.position + (transform.position - target.position));

        }
    }
}
