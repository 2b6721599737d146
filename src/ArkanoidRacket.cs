using UnityEngine;

/// <summary>
/// Raw input skips smoothing, so the racket stops as soon as keys are released.
/// </summary>
public class ArkanoidRacket : MonoBehaviour
{
    public float speed = 10f;

    void FixedUpdate()
    {
        float x = Input.GetAxisRaw("Horizontal");
        GetComponent<Rigidbody2D>().velocity = Vector2.right * x * speed;
    }


    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
}
