/*
 * A one-time conversation started with E while the camera is in this trigger. A coroutine pauses
 * movement, shows black bars and plays seven voiced lines with fixed waits, then gives control
 * back and swaps the door objects. The triggered flag both blocks a second press and stops
 * OnTriggerStay from showing the prompt again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class coffeeInteraction : MonoBehaviour
{
    public bool interactable;
    public bool triggered;

    public GameObject blackbars;
    public GameObject crosshair;
    public GameObject door1;
    public GameObject door2;

    public TMP_Text itemText;
    public TMP_Text dialogue;

    public AudioSource m8;
    public AudioSource m9;
    public AudioSource m10;
    public AudioSource e7;
    public AudioSource e8;
    public AudioSource e9;
    public AudioSource e10;
    
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) 
        {
            if(Input.GetKeyDown(KeyCode.E) && Pause.isPaused == false && triggered == false) 
            {
                // The prompt text is cleared here because OnTriggerStay no longer rewrites it once
                // triggered is set.
                itemText.text = "";
                triggered = true;
                StartCoroutine(coffee());
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera") && triggered == false) 
        {
            interactable = true;
            itemText.text = "Talk with Edwin";
        }        
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera")) 
        {
            interactable = false;
            itemText.text = "";
        }        
    }

    IEnumerator coffee()
    {
        // pauseMovement is static and shared with other scripts; the mouse look stops and the
        // footsteps fade out while it is true.
        PlayerMovement.pauseMovement = true;
        blackbars.SetActive(true);
        crosshair.SetActive(false);

        dialogue.text = "Mitch: Good morning.";
        m8.Play();
        // Each wait sets how long a line stays up; the whole scene takes 2 + 3 + 7 + 4 + 6 + 2 +
        // 4.5 = 28.5 seconds.
        yield return new WaitForSeconds(2f);

        dialogue.text = "Edwin: Hey man, did you sleep well?";
        e7.Play();
        yield return new WaitForSeconds(3f);

        dialogue.text = "Mitch: Yeah, not bad at all. I only heard some strange rustling outside, but I guess it was just a racoon or something.";
        m9.Play();
        yield return new WaitForSeconds(7f);
        
        dialogue.text = "Edwin: Yeah, I agree. That's most likely it.";
        e8.Play();
        yield return new WaitForSeconds(4f);
        
        dialogue.text = "Edwin: Would you mind raking the leaves outside the house? I'll make breakfast in the meantime.";
        e9.Play();
        yield return new WaitForSeconds(6f);

        dialogue.text = "Mitch: Sure thing.";
        m10.Play();
        yield return new WaitForSeconds(2f);
        
        dialogue.text = "Edwin: The rake is somewhere around the entrance.";
        e10.Play();
        yield return new WaitForSeconds(4.5f);

        dialogue.text = "";
        PlayerMovement.pauseMovement = false;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        // The door swap comes only after the dialogue ends, so the change waits until the
        // conversation has played out.
        door1.SetActive(true);
        door2.SetActive(false);
    }
}
