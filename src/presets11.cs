/*
 * Starts the scene on a black screen for 2 seconds, then fades it out and gives movement back at
 * the same moment. A single line of inner monologue appears 2 seconds later, stays for 4 seconds
 * and is then cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class presets11 : MonoBehaviour
{
    public GameObject blackscreenFadeOut, blackscreen;
    public TMP_Text dialogue;
    
    void Awake()
    {
        StartCoroutine(presetEvent());
        PlayerMovement.pauseMovement = true;
        dialogue.text = "";
    }

    void Update()
    {
        
    }

    IEnumerator presetEvent()
    {
        blackscreen.SetActive(true);
        yield return new WaitForSeconds(2);

        blackscreen.SetActive(false);
        blackscreenFadeOut.SetActive(true);
        PlayerMovement.pauseMovement = false;
        yield return new WaitForSeconds(2);

        dialogue.text = "<i>I'll just take my camera and head back.</i>";
        yield return new WaitForSeconds(4);

        dialogue.text = "";
    }

}
