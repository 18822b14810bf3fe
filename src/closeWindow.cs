/*
 * Closing the window with E sets the static canSleep flag, plays the window animation and then
 * runs a timed sound sequence. This happens only once, and the prompt is offered only until
 * canSleep is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class closeWindow : MonoBehaviour
{
    public bool interactable;
    public static bool canSleep;
    public TMP_Text itemText;

    public AudioSource windowClose;
    public AudioSource underBed;
    public AudioSource amb;

    public Animator windowAnim;
    
    // Start is called before the first frame update
    void Start()
    {
        canSleep = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) 
        {
            if(Input.GetKeyDown(KeyCode.E) && Pause.isPaused == false && canSleep == false) 
            {
                itemText.text = "";
                // canSleep also blocks the prompt in OnTriggerStay, so the interaction cannot
                // repeat; Start resets it to false.
                canSleep = true;
                windowAnim.SetTrigger("close");
                StartCoroutine(closing());
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera") && canSleep == false) 
        {
            interactable = true;
            itemText.text = "Close Window";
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

    IEnumerator closing()
    {
        windowClose.Play();

        // The ambience stops 0.8 seconds after the close sound starts, and the under-bed sound
        // follows 0.3 seconds later, at 1.1 seconds.
        yield return new WaitForSeconds(0.8f);
        
        amb.Stop();

        yield return new WaitForSeconds(0.3f);

        underBed.Play();
    }
}
