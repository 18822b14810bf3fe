using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the scene when the player sleeps, once keyGrab.canSleep is true. E inside the trigger, with
/// the game unpaused, locks movement, hides the crosshair, starts the fade in and raises the pause
/// blocker. Scene "08" loads 2 seconds later.
/// </summary>
public class sleep3 : MonoBehaviour
{
    public bool interactable, triggered;
    public GameObject crosshair, blackscreenFadeIn, pauseBlocker;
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
        if (interactable && !Pause.isPaused){
            // keyGrab.canSleep is not read here; interactable is only set by OnTriggerStay while
            // that flag is true.
            if (Input.GetKeyDown(KeyCode.E) && triggered == false){
                itemText.text = "";
                triggered = true;
                StartCoroutine(sleeping());
                PlayerMovement.pauseMovement = true;
                crosshair.SetActive(false);
                blackscreenFadeIn.SetActive(true);
                pauseBlocker.SetActive(true);
            }
        }
    }

    void OnTriggerStay(Collider other) {
        // triggered keeps the prompt from coming back once sleeping has started.
        if (other.CompareTag("MainCamera") && keyGrab.canSleep && !triggered){
            interactable = true;
            itemText.text = "Sleep";
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = false;
            itemText.text = "";
        }
    }

    IEnumerator sleeping(){
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("08");
    }
}
