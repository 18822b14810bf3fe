/*
 * A short one-time talk started with E in range. It pauses movement, shows black bars and one
 * voiced line for three seconds, then gives control back and sets the static canEat flag that eat
 * checks before offering its prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class foodInteraction : MonoBehaviour
{
    public bool interactable;
    public bool triggered;
    public static bool canEat;

    public GameObject blackbars;
    public GameObject crosshair;

    public TMP_Text itemText;
    public TMP_Text dialogue;

    public AudioSource e11;
    
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        // Resetting the static flag in Start keeps a value left from an earlier load of the scene
        // from unlocking eating early.
        canEat = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) 
        {
            if(Input.GetKeyDown(KeyCode.E) && Pause.isPaused == false && triggered == false) 
            {
                itemText.text = "";
                triggered = true;
                StartCoroutine(food());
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

    IEnumerator food()
    {
        PlayerMovement.pauseMovement = true;
        blackbars.SetActive(true);
        crosshair.SetActive(false);

        dialogue.text = "Edwin: Just in time! I cooked some eggs.";
        e11.Play();
        yield return new WaitForSeconds(3f);
        
        dialogue.text = "";
        PlayerMovement.pauseMovement = false;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        // canEat is set last, so eating only becomes available after the line has finished.
        canEat = true;
    }
}
