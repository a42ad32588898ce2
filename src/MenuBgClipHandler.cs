using UnityEngine;

/// <summary>
/// Holds no behaviour; its Start and Update methods are empty.
/// </summary>
public class MenuBgClipHandler : MonoBehaviour
{   
    
    // Start is called before the first frame update
    void Start()
    {        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    
}
