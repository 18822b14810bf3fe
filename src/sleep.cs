using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the scene when the player sleeps, once smokeInteraction.canSleep is set. E inside the
/// trigger locks movement, hides the crosshair, starts the fade in, raises the pause blocker and
/// begins sleeping. That coroutine clears canSleep just before loading scene "02", 2 seconds later.
/// </summary>
public class sleep : MonoBehaviour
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
            // triggered lets E work only once, so another press during the fade does nothing.
            if (Input.GetKeyDown(KeyCode.E) && triggered == false && smokeInteraction.canSleep == true){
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
        if (other.CompareTag("MainCamera") && smokeInteraction.canSleep && !triggered){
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
        yield return new WaitForSeconds(1.9f);
        // Being static, canSleep keeps its value across the load of scene "02" unless it is
        // cleared here.
        smokeInteraction.canSleep = false;
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("02");
    }
}
