/*
 * Ends the breakfast scene. Once foodInteraction.canEat is true, pressing E in range locks
 * movement, hides the crosshair, shows a fade-in and a pause blocker, and loads scene "04" two
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class eat : MonoBehaviour
{
    public bool interactable;
    public bool triggered;

    public GameObject crosshair;
    public GameObject blackscreenFadeIn;
    public GameObject pauseBlocker;

    public TMP_Text itemText;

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
                itemText.text = "";
                // triggered stops a second press from starting another load and hides the prompt
                // in OnTriggerStay.
                triggered = true;
                StartCoroutine(eating());
                PlayerMovement.pauseMovement = true;
                crosshair.SetActive(false);
                blackscreenFadeIn.SetActive(true);
                pauseBlocker.SetActive(true);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // All three conditions must hold for the prompt; before canEat is set, this trigger shows
        // nothing.
        if (other.CompareTag("MainCamera") && foodInteraction.canEat == true && triggered == false) 
        {
            interactable = true;
            itemText.text = "Eat breakfast";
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

    IEnumerator eating()
    {
        // The scene loads two seconds after the press, while the fade-in object is active.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("04");
    }
}
