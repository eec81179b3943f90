/*
 * Spawns one walker at this object's position and rotation when the scene starts and gives it
 * spawn_direction as its first heading; spawnWalker is public, so each further call spawns
 * another.
 */
using UnityEngine;

public class Walker_Spawner : MonoBehaviour
{
    public int spawn_count;
    Transform spawn_transform;
    public Vector3 spawn_direction;
    public GameObject walker;

    // Start is called before the first frame update
    void Start()
    {
        spawn_transform = this.GetComponent<Transform>();
        spawnWalker();
    }

    public void spawnWalker()
    {
        Debug.Log("spawnwalker called");
        GameObject spawned_walker = Instantiate(walker, spawn_transform.position, spawn_transform.rotation);
        Debug.Log("spawnwalker instantiated");
        Debug.Log("spawnwalker positon: x-" + spawned_walker.transform.position.x + " y-" + spawned_walker.transform.position.y + " z-" + spawned_walker.transform.position.z);
        // The prefab must carry WalkerBehaivior; its heading is set here before the walker's first
        // Update starts its first step.
        spawned_walker.GetComponent<WalkerBehaivior>().direction = spawn_direction;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
