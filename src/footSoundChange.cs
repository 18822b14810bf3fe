using UnityEngine;

public class footSoundChange : MonoBehaviour
{
    /// <summary>
    /// Static string read by footstepSounds. Only "outside" and "house" are ever assigned.
    /// </summary>
    public static string floorID;
    
    // Start is called before the first frame update
    void Start()
    {
        floorID = "outside";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     /// <summary>
     /// Each physics step the player stays inside reasserts "house".
     /// </summary>
     void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            floorID = "house";
        }        
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            floorID = "outside";
        }        
    }
}
