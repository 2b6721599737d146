using UnityEngine;

public class PongRacket : MonoBehaviour
{
    public float speed = 30;
    /// <summary>
    /// Each racket can read its own Input Manager axis by name.
    /// </summary>
    public string axis = "Vertical";

    void FixedUpdate()
    {
        float y = Input.GetAxisRaw(axis);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, y) * speed;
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
