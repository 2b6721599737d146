using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
       // Loads the menu by scene name, so that scene must be in the build.
       if (Input.GetKey(KeyCode.Escape))
       {
            SceneManager.LoadScene("MainMenu");
       }        
    }
}
