/*
 * Offers "Look in the mirror" once coffeeDrop.canLook is true. The first E press when not paused
 * freezes the player, hides the crosshair, starts a fade to black and raises pauseBlocker. Scene
 * "06" loads one second later. triggered keeps this to one use and removes the prompt afterward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class mirror : MonoBehaviour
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
        if (interactable && !Pause.isPaused)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (triggered == false)
                {
                    itemText.text = "";
                    triggered = true;
                    // The coroutine's first step is a one-second wait, so all of the freezing
                    // lines below run in this same frame before the load is reached.
                    StartCoroutine(looking());
                    PlayerMovement.pauseMovement = true;
                    crosshair.SetActive(false);
                    blackscreenFadeIn.SetActive(true);
                    pauseBlocker.SetActive(true);
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            // Looking is only offered after canLook is set, and only until the mirror has been
            // used once.
            if (coffeeDrop.canLook == true && triggered == false)
            {
                interactable = true;
                itemText.text = "Look in the mirror";
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            // Leaving the trigger clears the prompt whether or not canLook is set.
            interactable = false;
            itemText.text = "";
        }
    }

    IEnumerator looking()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("06");
    }
}
