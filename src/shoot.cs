using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A one-time flash interaction that hands control to a scripted cutscene and then loads scene
/// "09". Pressing E inside the trigger starts flashed, hides the crosshair, raises the pause
/// blocker and sets triggered. flashed switches to the cutscene camera, moves EJ out of view and
/// shows EJ2. It then plays a timed chain of door, running and music cues, ending on a black
/// screen.
/// </summary>
public class shoot : MonoBehaviour
{
    public bool interactable, triggered;
    public GameObject crosshair, pauseBlocker, cutsceneCam, playerCam, flash, EJ, EJ2, blackscreen;
    public TMP_Text itemText;
    public Animator door;
    public AudioSource openDoor, closeDoor, locking, knocking, kick, music, running, runningGrass, doorOpen;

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
            if (Input.GetKeyDown(KeyCode.E) && triggered == false){
                itemText.text = "";
                StartCoroutine(flashed());
                crosshair.SetActive(false);
                pauseBlocker.SetActive(true);
                triggered = true;
            }
        }
    }
    void OnTriggerStay(Collider other) {
        // Once triggered is set, the prompt stays hidden after the flash, while leaving the
        // trigger still clears it.
        if (other.CompareTag("MainCamera") && triggered == false){
            interactable = true;
            itemText.text = "Flash";
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = false;
            itemText.text = "";
        }
    }

    IEnumerator flashed(){
        cutsceneCam.SetActive(true);
        playerCam.SetActive(false);
        flash.SetActive(true);
        // EJ is moved to a far point instead of being disabled, so the object stays active.
        EJ.transform.position = new Vector3(9999, 9999, 9999);
        EJ2.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        kick.Play();
        yield return new WaitForSeconds(1);
        openDoor.Play();
        door.SetTrigger("open");
        yield return new WaitForSeconds(0.5f);
        closeDoor.Play();
        yield return new WaitForSeconds(1);
        locking.Play();
        yield return new WaitForSeconds(2);
        running.Play();
        yield return new WaitForSeconds(1);
        knocking.Play();
        yield return new WaitForSeconds(2);
        blackscreen.SetActive(true);
        running.Stop();
        doorOpen.Play();
        music.Stop();
        yield return new WaitForSeconds(1);
        runningGrass.Play();
        yield return new WaitForSeconds(3);
        runningGrass.Stop();
        yield return new WaitForSeconds(2);
        // Reached 14.3 seconds after the coroutine starts: 0.8 + 1 + 0.5 + 1 + 2 + 1 + 2 + 1 + 3 +
        // 2.
        SceneManager.LoadScene("09");
    }
}
