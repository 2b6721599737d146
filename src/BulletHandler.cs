/*
 * Each press of the space bar spawns a copy of the bullet prefab at the player's current position.
 */
using UnityEngine;

public class BulletHandler : MonoBehaviour
{

    public Transform playerPosition;
    public Rigidbody bulletPrefab;


    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("space"))
        {
            var bullet = Instantiate(bulletPrefab);
            bullet.transform.position = playerPosition.position;
        }
    }
}
