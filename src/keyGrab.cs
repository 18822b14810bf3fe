/*
 * Lets the player pick up a key once keyInteraction has set canGrab. While the camera is inside
 * this trigger a "Key" prompt shows. Pressing E when the game is not paused moves this object far
 * away, plays a pickup sound and runs a short dialogue. During the dialogue movement is frozen and
 * letterbox bars replace the crosshair. At the end the static canSleep flag turns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class keyGrab : MonoBehaviour
{
    public bool interactable;
    /// <summary>
    /// The flag is static so other scripts can read it. Start resets it on each scene load, because
    /// static values outlive scene changes.
    /// </summary>
    public static bool canSleep;

    public GameObject blackbars;
    public GameObject crosshair;
    public TMP_Text itemText;
    public TMP_Text dialogue;
    public AudioSource keyGrabs;
    public AudioSource m19;
    public AudioSource e16;
    public AudioSource e17;

    // Start is called before the first frame update
    void Start()
    {
        canSleep = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (keyInteraction.canGrab)
                {
                    itemText.text = "";
                    // The key is moved far away rather than disabled. Deactivating this object
                    // would stop the keys coroutine started on the next line.
                    gameObject.transform.position = new Vector3(9999, 9999, 9999);
                    StartCoroutine(keys());
                    keyGrabs.Play();
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            if (keyInteraction.canGrab == true)
            {
                interactable = true;
                itemText.text = "Key";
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
    /// The dialogue takes 2 + 5 + 3 = 10 seconds. After that, movement and the crosshair return,
    /// the bars hide, and canSleep becomes true.
    /// </summary>
    IEnumerator keys()
    {
        PlayerMovement.pauseMovement = true;
        blackbars.SetActive(true);
        crosshair.SetActive(false);
        dialogue.text = "Edwin: And Mitch.";
        e16.Play();
        yield return new WaitForSeconds(2f);
        dialogue.text = "Edwin: If there's anything bothering you, you can always tell me about it.";
        e17.Play();
        yield return new WaitForSeconds(5);
        dialogue.text = "Mitch: I know, Thanks Edwin.";
        m19.Play();
        yield return new WaitForSeconds(3);
        dialogue.text = "";
        PlayerMovement.pauseMovement = false;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        canSleep = true;
    }
}
