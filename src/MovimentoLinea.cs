/*
 * Keeps an object moving horizontally at constant speed, starting rightward and reversing on
 * contact with border_left or border_right.
 */
using UnityEngine;

public class MovimentoLinea : MonoBehaviour
{
    public float speed = 10;
    public Rigidbody2D rigidBody;
    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        rigidBody.velocity = Vector2.right * speed;
    }

    private void Turn(int direction)
    {
        // Only x is replaced, so any vertical velocity survives the turn.
        Vector2 velocity = rigidBody.velocity;
        velocity.x = speed * direction;
        rigidBody.velocity = velocity;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "border_left") Turn(1);

        if (col.gameObject.name == "border_right") Turn(-1);
    }
}
