/*
 * Wake-up sequence for its scene. It shows a black screen with a time caption and ambience, then
 * plays a window sound and a footstep. While the screen is still black, the player is turned to a
 * fixed heading. Movement stays frozen from Awake until the final step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class presets04 : MonoBehaviour
{
    public GameObject blackscreenFadeOut;
    public GameObject blackscreen;
    public GameObject timeText;
    public GameObject pauseBlocker;
    public GameObject crosshair;
    public GameObject player;

    public AudioSource amb;
    public AudioSource openingWindow;
    public AudioSource step;

    // Start is called before the first frame update
    void Awake()
    {
        StartCoroutine(presetEvent());
        PlayerMovement.pauseMovement = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator presetEvent()
    {
        blackscreen.SetActive(true);
        yield return new WaitForSeconds(2);
        amb.Play();
        timeText.SetActive(true);
        yield return new WaitForSeconds(3);
        timeText.SetActive(false);
        openingWindow.Play();
        yield return new WaitForSeconds(1);
        step.Play();
        yield return new WaitForSeconds(1);
        // The whole rotation is replaced, so any tilt and roll are reset to zero and only the turn
        // around the vertical axis is kept. This happens while the screen is still black.
        player.transform.rotation = Quaternion.Euler(0,328.6026f,0);
        yield return new WaitForSeconds(1);
        crosshair.SetActive(true);
        pauseBlocker.SetActive(false);
        PlayerMovement.pauseMovement = false;
        // Control, pause and the view return together, 8 seconds after the scene loads.
        blackscreen.SetActive(false);
        blackscreenFadeOut.SetActive(true);
    }
}
