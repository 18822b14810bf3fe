using UnityEngine;

public class corpse : MonoBehaviour
{
    public AudioSource scare;
    public AudioSource music;
    public AudioSource amb;

    public bool triggered;
    
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            // Fires once, on the player's first entry: music starts, ambience stops and the scare
            // plays.
            if (triggered == false) 
            {
                triggered = true;
                music.Play();
                amb.Stop();
                scare.Play();
            }
        }
    }
}
