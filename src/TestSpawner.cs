/*
 * Spawns a prefab at the spawn point on any trigger entry and hands it the path to follow.
 */
using UnityEngine;

public class TestSpawner : MonoBehaviour
{
    public Transform Spawnpoint;
    public Rigidbody Prefab;
    public PathInfo pathInfo;
    
    /// <summary>
    /// With no parameter, any collider counts, not just the player.
    /// </summary>
    private void OnTriggerEnter2D()
    {
        Debug.Log("Triangle Spawned?");
        Rigidbody Triangle = Instantiate(Prefab, Spawnpoint.position, Spawnpoint.rotation);
        // Set right after Instantiate, before the Path's Start runs, which reads it.
        Triangle.GetComponent<Path>().pathInfo = pathInfo;
    }
}
