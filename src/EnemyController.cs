/*
 * Drives a patrolling enemy that starts moving right and reverses at the border objects,
 * alternating two sprites on a timer. When an object tagged "Palla" hits it, it shows the
 * explosion sprite and is destroyed after the same delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public float speed = 10;
    public Rigidbody2D rigidBody;
    public float secBeforeSpriteChange = 0.5f;
    public Sprite startingImage;
    public Sprite altImage;
    private SpriteRenderer spriteRenderer;
    public Sprite explodedShipImage;

    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        rigidBody.velocity = Vector2.right * speed;
        spriteRenderer = GetComponent<SpriteRenderer>();

        StartCoroutine(changeAlienSprite());
    }

    /// <summary>
    /// Replaces only the horizontal speed, so 1 means right and -1 means left, and any vertical
    /// velocity is kept.
    /// </summary>
    private void Turn(int direction)
    {
        Vector2 velocity = rigidBody.velocity;
        velocity.x = speed * direction;
        rigidBody.velocity = velocity;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "border_left") Turn(1);

        if (col.gameObject.name == "border_right") Turn(-1);

        if(col.gameObject.tag == "Palla")
        {
            spriteRenderer.sprite = explodedShipImage;
            // Stops the sprite-swapping coroutine so it cannot overwrite the explosion sprite
            // before the object is destroyed.
            StopAllCoroutines();
            Destroy(gameObject, secBeforeSpriteChange);
        }
    }

    public IEnumerator changeAlienSprite()
    {
        while (true)
        {
            if (spriteRenderer.sprite == startingImage)
            {
                spriteRenderer.sprite = altImage;
            }
            else
            {
                spriteRenderer.sprite = startingImage;
            }

            yield return new WaitForSeconds(secBeforeSpriteChange);
        }
    }
}
