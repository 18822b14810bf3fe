using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;

/// <summary>
/// A one-time talk with Edwin, started with E inside the trigger. smoking locks movement and shows
/// black bars. It plays seven alternating lines, each with its voice clip, over 20.5 seconds (3 + 2
/// + 3 + 4.5 + 3.5 + 3 + 1.5). Then it restores movement and the crosshair. Only after that does
/// the static canSleep become true, which sleep reads before offering its prompt.
/// </summary>
public class smokeInteraction : MonoBehaviour
{
    public bool interactable, triggered;
    public GameObject blackbars, crosshair;
    public TMP_Text itemText, dialogue;
    public AudioSource m4, m5, m6, m7, e4, e5, e6;
    /// <summary>
    /// Start resets it to false, so a reloaded scene begins with sleeping blocked; sleep also
    /// clears it before loading its next scene.
    /// </summary>
    public static bool canSleep;
    
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        canSleep = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused){
            // triggered makes the talk start only once; it also stops OnTriggerStay from showing
            // the prompt again.
            if (Input.GetKeyDown(KeyCode.E) && !triggered){
                itemText.text = "";
                triggered = true;
                StartCoroutine(smoking());
            }
        }
    }

    void OnTriggerStay(Collider other) {
        if (other.CompareTag("MainCamera") && !triggered){
            interactable = true;
            itemText.text = "Talk with Edwin";
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = false;
            itemText.text = "";
        }
    }

    IEnumerator smoking(){
        PlayerMovement.pauseMovement = true;
        blackbars.SetActive(true);
        crosshair.SetActive(false);
        dialogue.text = "Mitch: You started smoking, huh?";
        m4.Play();
        yield return new WaitForSeconds(3);

        dialogue.text = "Edwin: You want one?";
        e4.Play();
        yield return new WaitForSeconds(2);

        dialogue.text = "Mitch: No thanks, I don't smoke.";
        m5.Play();
        yield return new WaitForSeconds(3);

        dialogue.text = "Edwin: Why don't you get some rest? You had quite a long ride to get here.";
        e5.Play();
        yield return new WaitForSeconds(4.5f);

        dialogue.text = "Mitch: That's not a bad idea. I'm pretty tired.";
        m6.Play();
        yield return new WaitForSeconds(3.5f);

        dialogue.text = "Edwin: Alright, good night, then.";
        e6.Play();
        yield return new WaitForSeconds(3);

        dialogue.text = "Mitch: Night.";
        m7.Play();
        yield return new WaitForSeconds(1.5f);
        dialogue.text = "";
        PlayerMovement.pauseMovement = false;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        // Set last, so sleeping is offered only after the dialogue has ended and control is back.
        canSleep = true;
    }
}
