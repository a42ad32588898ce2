using UnityEngine;

public class ParkingController : MonoBehaviour
{
    GameManager GameM;

    public string message, colliderName;
    
    // Start is called before the first frame update
    void Start()
    {
        // The first GameManager found is cached once; all park reports go to it.
        GameM = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fires every physics step while the named collider stays inside, so OnPark is called
    /// repeatedly.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.name == colliderName)
        {
            GameM.OnPark(message);
        }        
    }

    void OnTriggerExit(Collider col)
    {
        if (col.name == colliderName)
        {
            GameM.OnNotPark(message);
        }
    }

}
