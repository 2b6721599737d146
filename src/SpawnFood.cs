/*
 * Spawns food at a random truncated-integer position within the bounds, first after 3 seconds,
 * then every 4 seconds.
 */
using UnityEngine;

public class SpawnFood : MonoBehaviour
{
    public GameObject foodPrefab;
    public float massimaY;
    public float minimaY;
    public float minimaX;
    public float massimaX;

    private void Spawn()
    {
        int x = (int)Random.Range(minimaX, massimaX);
        int y = (int)Random.Range(minimaY, massimaY);

        Instantiate(foodPrefab, new Vector2(x, y), Quaternion.identity);
    }
    void Start()
    {
        InvokeRepeating("Spawn", 3f, 4f);
    }
}
