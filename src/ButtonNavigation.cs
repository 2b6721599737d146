/*
 * Moves a menu cursor up with W and down with S across stacked entries, and on Return acts on the
 * selected index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonNavigation : MonoBehaviour
{
    public int index = 0;
    public int totalLevels = 3;
    public float yOffset = 0.7f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The index stays between 0 and totalLevels - 1, and each step shifts the cursor by
        // yOffset.
        if (Input.GetKeyDown(KeyCode.S) && index < totalLevels - 1)
        {
            index += 1;
            Vector2 positionView = transform.position;
            positionView.y -= yOffset;
            transform.position = positionView;
        }
        if (Input.GetKeyDown(KeyCode.W) && index > 0)
        {
            index -= 1;
            Vector2 positionView = transform.position;
            positionView.y += yOffset;
            transform.position = positionView;
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Index 0 loads Play, 1 loads Credits and 2 quits, while any other index does nothing.
            if (index == 0) { SceneManager.LoadScene("Play"); }
            if (index == 1) { SceneManager.LoadScene("Credits"); }
            if (index == 2) { Application.Quit(); }
        }
    }
}
