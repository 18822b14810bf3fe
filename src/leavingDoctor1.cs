/*
 * First step of leaving the doctor. Pressing E inside this trigger plays the doctor's request and
 * shows it for four seconds. canSign then becomes true. Unlike the talk scripts, this step does
 * not freeze the player or show letterbox bars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class leavingDoctor1 : MonoBehaviour
{
    public bool interactable;
    public bool triggered;
    public static bool canSign;

    public TMP_Text itemText;
    public TMP_Text dialogue;
    public AudioSource d5;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        // canSign is static so other scripts can read it. It is reset here because a static value
        // would otherwise keep its state from a previous load of the scene.
        canSign = false;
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
                    // Once triggered is set, OnTriggerStay no longer shows the prompt, so this
                    // request plays only once.
                    triggered = true;
                    StartCoroutine(signing());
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
                itemText.text = "Leave";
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

    IEnumerator signing()
    {
        d5.Play();
        dialogue.text = "Doctor: Before you go, could you please sign this paper?";
        yield return new WaitForSeconds(4);
        dialogue.text = "";
        // canSign turns true only after the four-second line has been cleared.
        canSign = true;
    }
}
