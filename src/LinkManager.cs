using UnityEngine;

public class LinkManager : MonoBehaviour
{
    public string Url;

    /// <summary>
    /// Public so a UI button can call it; opens Url externally.
    /// </summary>
    public void Open()
    {
        Application.OpenURL(Url);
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
