/*
 * Fades a nature ambience down while the player stands in this trigger and back up after they
 * leave, and switches a reverb object on and off with the same trigger.
 */
using UnityEngine;

public class ambChange : MonoBehaviour
{
    public AudioSource natureAmb;
    public float ambVol;

    public bool inside;
    public GameObject reverb;
    
    void Start()
    {
        ambVol = 0.5f;
    }
    
    void Update()
    {
        natureAmb.volume = ambVol;
        
        if (inside == true) 
        {
            if (ambVol >= 0.05f) 
            {
                // At 0.4 per second, going from 0.5 to under 0.05 takes about 1.1 seconds, and the
                // check lets the value pass its limit by at most one frame's step.
                ambVol -= 0.4f * Time.deltaTime;
            }
        } else if (ambVol <= 0.5f) 
        {
            ambVol += 0.4f * Time.deltaTime;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player")) 
        { 
            inside = true;
            
            reverb.SetActive(true);
        }        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player")) 
        { 
            inside = false;
            
            reverb.SetActive(false);
        }        
    }
}
