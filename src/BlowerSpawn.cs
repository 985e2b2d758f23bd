/*
 * Clones spawnObject at this object's position, unrotated, each time Spawn is called.
 */
using UnityEngine;

public class BlowerSpawn : MonoBehaviour
{
    public GameObject spawnObject;

    public void Spawn()
    {
        Instantiate(spawnObject, transform.position, Quaternion.identity);
    }
}
