/*
 * Starts a ball moving left and, on hitting a racket, sends it horizontally away from that racket.
 */
using UnityEngine;

public class MovimentoPong : MonoBehaviour
{
    public float speed = 3;

    /// <summary>
    /// The vertical slope depends on the hit point, and the speed stays constant.
    /// </summary>
    float hitFactor(Vector2 ballPos, Vector2 racketPos, float racketHeight)
    {
        return (ballPos.y - racketPos.y) / racketHeight;
    }
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = Vector2.left * speed;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "racket")
        {
            // For example, a ball right of the racket with factor 0.5 gets direction (0.894,
            // 0.447) before scaling by speed.
            Vector2 dir = new Vector2(transform.position.x < col.transform.position.x ? -1 : 1, hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y)).normalized;
            GetComponent<Rigidbody2D>().velocity = dir * speed;
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
