using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;

/// <summary>
/// Lets the player sign a paper once leavingDoctor1.canSign is set. Signing swaps its material to
/// signedMat and plays a short doctor exchange while movement is paused. The static canLeave is
/// reset in Start and becomes true only when the exchange ends, 7 seconds (2 + 3 + 2) after
/// signing.
/// </summary>
public class sign : MonoBehaviour
{
    public bool interactable, triggered;
    public GameObject blackbars, crosshair;
    public TMP_Text itemText, dialogue;
    public AudioSource signPaper, d6, m15;
    public static bool canLeave;
    public Material signedMat;
    public Renderer paper;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        canLeave = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused){
            if (Input.GetKeyDown(KeyCode.E) && !triggered){
                itemText.text = "";
                triggered = true;
                paper.material = signedMat;
                StartCoroutine(signing());
            }
        }
    }

    void OnTriggerStay(Collider other) {
        // The prompt needs both the camera inside the trigger and leavingDoctor1.canSign; after
        // signing, triggered keeps it away.
        if (other.CompareTag("MainCamera") && leavingDoctor1.canSign && !triggered){
            interactable = true;
            itemText.text = "Sign";
        }
    }

    void OnTriggerExit(Collider other) {
        // After signing, leaving the trigger keeps interactable and the label as they are; the
        // !triggered test on E still blocks a second signing.
        if (other.CompareTag("MainCamera") && !triggered){
            interactable = false;
            itemText.text = "";
        }
    }

    IEnumerator signing(){
        signPaper.Play();
        blackbars.SetActive(true);
        crosshair.SetActive(false);
        PlayerMovement.pauseMovement = true;
        yield return new WaitForSeconds(2);

        d6.Play();
        dialogue.text = "Doctor: Take care, Mitch.";
        yield return new WaitForSeconds(3);

        dialogue.text = "Mitch: Thank you.";
        m15.Play();
        yield return new WaitForSeconds(2);
        dialogue.text = "";
        canLeave = true;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        PlayerMovement.pauseMovement = false;
    }
}
