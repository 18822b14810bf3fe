/*
 * Short opening for its scene. Awake freezes movement, hides the crosshair, shows the fade-out
 * overlay and clears both text fields. Half a second later the coroutine restores movement and the
 * crosshair and lowers pauseBlocker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class presets03 : MonoBehaviour
{
    public GameObject blackscreenFadeOut;
    public GameObject crosshair;
    public GameObject pauseBlocker;
    public TMP_Text dialogue;
    public TMP_Text infoText;

    // Start is called before the first frame update
    void Awake()
    {
        PlayerMovement.pauseMovement = true;
        crosshair.SetActive(false);
        StartCoroutine(presetEvent());
        blackscreenFadeOut.SetActive(true);
        infoText.text = "";
        dialogue.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator presetEvent()
    {
        // This short delay lets the fade-out overlay start before the player can move or pause.
        yield return new WaitForSeconds(0.5f);
        PlayerMovement.pauseMovement = false;
        crosshair.SetActive(true);
        pauseBlocker.SetActive(false);
    }
}
