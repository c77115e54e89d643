/*
 * Spawns copies of a prefab at random points in the box given by this object's position and scale,
 * once at start and optionally every repeatFrequency seconds.
 */
using UnityEngine;
using System.Collections;

public class SpawnInArea : MonoBehaviour 
{
    public GameObject spawnedGO;
    public int number;

    public bool repeated;
    public float repeatFrequency;

    private Vector3 baseSpawnPosition;

    void Start()
    {
        renderer.enabled = false;
        // Lower corner of the box: position (0, 0, 0) with scale (4, 2, 0) gives corner (-2, -1,
        // 0), so x falls in [-2, 2].
        baseSpawnPosition = transform.position - new Vector3(transform.localScale.x / 2.0f, transform.localScale.y / 2.0f, transform.localScale.z / 2.0f);

        spawn();

        if (repeated)
        {
            StartCoroutine(spawnTask());
        }
    }

    void spawn()
    {
        for (int k = 0; k < number; k++)
        {
            var instance = GameObject.Instantiate(spawnedGO) as GameObject;
            instance.transform.position = baseSpawnPosition + 
                                            new Vector3(Random.Range(0f, transform.localScale.x),
                                                        Random.Range(0f, transform.localScale.y),
                                                        Random.Range(0f, transform.localScale.z));
        }
    }

    IEnumerator spawnTask()
    {
        yield return new WaitForSeconds(repeatFrequency);
        spawn();
        // Restarts itself so spawning repeats until the coroutines stop.
        StartCoroutine(spawnTask());
    }
}
