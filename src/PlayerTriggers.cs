using UnityEngine;

/// <summary>
/// Spawns copies of Enemy at this transform every SpawnRate seconds, starting after 2 seconds.
/// </summary>
public class PlayerTriggers : MonoBehaviour
{
    public GameObject Enemy;
    public float SpawnRate;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("Spawn", 2f, SpawnRate);
        
    }
    void Spawn()
    {
        Instantiate(Enemy, transform.position, transform.rotation);
     
    }
}
