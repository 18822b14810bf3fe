using UnityEngine;

public class footprint : MonoBehaviour
{
    public bool triggered;

    public GameObject leaves13;

    public AudioSource sound;
    
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Plays the sound once, on the first frame leaves13 is found inactive.
        if (leaves13.active == false && triggered == false) 
        {
            sound.Play();
            triggered = true;
        }
    }
}
