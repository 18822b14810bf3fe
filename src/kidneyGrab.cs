/*
 * Shows a "???" prompt while the camera is inside this trigger. On E, when the game is not paused,
 * the code moves the kidney object far away, plays a grab sound, disables the barrier and shows a
 * reaction line that wtf clears two seconds later. There is no triggered flag here, so E repeats
 * these actions while the camera stays inside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class kidneyGrab : MonoBehaviour
{
    public bool interactable;

    public GameObject barrier;
    public GameObject kidney;
    public TMP_Text itemText;
    public TMP_Text dialogue;
    public AudioSource grab;

    // Start is called before the first frame update
    void Start()
    {
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                itemText.text = "";
                kidney.transform.position = new Vector3(9999, 9999, 9999);
                grab.Play();
                // Turning the barrier off is the lasting result of the grab.
                barrier.SetActive(false);
                dialogue.text = "<i>What the fuck...</i>";
                StartCoroutine(wtf());
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = true;
            itemText.text = "???";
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

    IEnumerator wtf()
    {
        // If E is pressed again before this wait ends, the earlier coroutine still clears the line
        // at its own two-second mark.
        yield return new WaitForSeconds(2);
        dialogue.text = "";
    }
}
