/*
 * Runs a one-time conversation when the player presses E inside this trigger. The "Talk with
 * Edwin" prompt appears only until triggered is set. The player is frozen under letterbox bars
 * while six voiced lines play in order. At the end the static canGrab flag turns true. keyGrab
 * checks that flag before it offers or allows the key pickup, so this conversation has to finish
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class keyInteraction : MonoBehaviour
{
    public bool interactable;
    public bool triggered;
    public static bool canGrab;

    public GameObject blackbars;
    public GameObject crosshair;
    public TMP_Text itemText;
    public TMP_Text dialogue;

    public AudioSource m16;
    public AudioSource m17;
    public AudioSource m18;
    public AudioSource e13;
    public AudioSource e14;
    public AudioSource e15;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        // canGrab is reset on every scene start so that a value from an earlier run does not carry
        // over, since static fields survive scene loads.
        canGrab = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                // triggered limits the conversation to one run. Later E presses do nothing, and
                // OnTriggerStay stops showing the prompt.
                if (triggered == false)
                {
                    itemText.text = "";
                    triggered = true;
                    StartCoroutine(keys());
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            if (triggered == false)
            {
                interactable = true;
                itemText.text = "Talk with Edwin";
            }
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

    /// <summary>
    /// The waits add up to 2.5 + 2 + 3 + 3.5 + 4 + 1.5 = 16.5 seconds. Each line sets its text and
    /// starts its clip together, and the wait after it decides when the next line replaces it.
    /// Movement stays frozen for that whole time.
    /// </summary>
    IEnumerator keys()
    {
        PlayerMovement.pauseMovement = true;
        blackbars.SetActive(true);
        crosshair.SetActive(false);
        dialogue.text = "Edwin: How did it go?";
        e13.Play();
        yield return new WaitForSeconds(2.5f);
        dialogue.text = "Mitch: He thinks I'm sleepwalking.";
        m16.Play();
        yield return new WaitForSeconds(2);
        dialogue.text = "Edwin: That's bullshit. How could this be the case?";
        e14.Play();
        yield return new WaitForSeconds(3);
        dialogue.text = "Mitch: I don't know. It's all fucked up.";
        m17.Play();
        yield return new WaitForSeconds(3.5f);
        dialogue.text = "Edwin: Anyway, take this key. It belongs to your room.";
        e15.Play();
        yield return new WaitForSeconds(4);
        dialogue.text = "Mitch: Sure.";
        m18.Play();
        yield return new WaitForSeconds(1.5f);
        dialogue.text = "";
        PlayerMovement.pauseMovement = false;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        canGrab = true;
    }
}
