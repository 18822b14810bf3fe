/*
 * Final step of leaving. The "Leave" prompt appears only once sign.canLeave is true. The first E
 * press then fades to black, freezes the player and raises pauseBlocker. The door sound plays
 * after two seconds, and scene "07" loads two seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class leavingDoctor2 : MonoBehaviour
{
    public bool interactable;
    public bool triggered;

    public TMP_Text itemText;
    public GameObject pauseBlocker;
    public GameObject blackscreenFadeIn;
    public AudioSource door;
    public AudioSource doorClose;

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
                    StartCoroutine(signing());
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            // Both conditions are needed: canLeave opens the exit, and triggered keeps it to a
            // single use.
            if (sign.canLeave == true && triggered == false)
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
            // Until canLeave is true this handler changes nothing. OnTriggerStay has not set
            // interactable or the prompt by then either.
            if (sign.canLeave == true)
            {
                interactable = false;
                itemText.text = "";
            }
        }
    }

    /// <summary>
    /// Four seconds of scaled time pass between the E press and the scene load, so pausing during
    /// the fade delays the load.
    /// </summary>
    IEnumerator signing()
    {
        blackscreenFadeIn.SetActive(true);
        PlayerMovement.pauseMovement = true;
        pauseBlocker.SetActive(true);
        yield return new WaitForSeconds(2);
        door.Play();
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("07");
    }
}
