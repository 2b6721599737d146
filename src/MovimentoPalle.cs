/*
 * Launches a ball straight up and, on each racket hit, re-aims it by where it struck while keeping
 * its speed.
 */
using UnityEngine;

public class MovimentoPalle : MonoBehaviour
{
    public float speed = 100;

    float hitFactor(Vector2 ballPos, Vector2 racketPos, float racketWidth)
    {
        // Gives 0 at the racket centre; for example, a ball 1 unit right on a 4-wide racket gives
        // 0.25.
        return (ballPos.x - racketPos.x) / racketWidth;
    }
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = Vector2.up * speed;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "racket")
        {
            Vector2 dir = new Vector2(hitFactor(transform.position, col.transform.position, col.collider.bounds.size.x),1).normalized;
            GetComponent<Rigidbody2D>().velocity = dir * speed;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
