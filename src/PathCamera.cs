using UnityEngine;


public class PathCamera : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {        
        
    }

    /// <summary>
    /// Starts the game first, then removes this camera so it never runs again.
    /// </summary>
    public void StartGame()
    {
        FindObjectOfType<GameManager>().StartGame();
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
