/*
 * Spawns width × height copies on an XZ grid starting at this object's position.
 */
using UnityEngine;

public class SpawnOnGrid : MonoBehaviour 
{
    public GameObject spawnedGO;
    public int width;
    public int height;
    public Vector2 offset;

    private Vector3 baseSpawnPosition;

    void Start()
    {
        spawn();
    }

    void spawn()
    {
        int numberToSpawn = width * height;

        for (int k = 0; k < numberToSpawn; k++)
        {
            // Row-major: with width 3, k 4 gives column 1 and row 1, placed at (offset.x, 0,
            // offset.y).
            int i = k % width;
            int j = k / width;
            Instantiate(spawnedGO, transform.position + new Vector3(i * offset.x, 0, j * offset.y), Quaternion.identity);
        }
    }
}
