/*
 * Plays a scene's opening on a fixed timeline started from Awake. It shows a black screen with a
 * time card, then a fade out that returns control, then a fade in. Next it switches to horror
 * ambience with a camera shake, and finally EJ appears with a prompt. The static canGrab stays
 * false until the last step, when the crosshair appears and the pause blocker is removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class presets08 : MonoBehaviour
{
    public GameObject blackscreenFadeOut, blackscreenFadeIn, blackscreen, timeText, EJ, crosshair, pauseBlocker;
    public AudioSource amb, horrorAmb;
    public Animator camAnim;
    public TMP_Text dialogue, infoText;
    /// <summary>
    /// Static, so it can be read without a reference to this object. Awake resets it to false, and
    /// only the end of presetEvent sets it true.
    /// </summary>
    public static bool canGrab;

    void Awake()
    {
        StartCoroutine(presetEvent());
        // Movement stays locked through the first 7 seconds (2 + 3 + 2) of black screen and time
        // card.
        PlayerMovement.pauseMovement = true;
        dialogue.text = "";
        infoText.text = "";
        canGrab = false;
    }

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
        yield return new WaitForSeconds(2);

        PlayerMovement.pauseMovement = false;
        blackscreen.SetActive(false);
        blackscreenFadeOut.SetActive(true);
        yield return new WaitForSeconds(5);

        blackscreenFadeOut.SetActive(false);
        blackscreenFadeIn.SetActive(true);
        yield return new WaitForSeconds(1);

        amb.Stop();
        yield return new WaitForSeconds(2);

        horrorAmb.Play();
        camAnim.SetTrigger("shake");
        yield return new WaitForSeconds(1);

        EJ.SetActive(true);
        blackscreenFadeOut.SetActive(true);
        blackscreenFadeIn.SetActive(false);
        yield return new WaitForSeconds(2);

        dialogue.text = "<i>SHIT, I NEED MY CAMERA.. ..FAST!</i>";
        yield return new WaitForSeconds(2.5f);
       
        infoText.text = "GET THE CAMERA ON YOUR DESK";
        pauseBlocker.SetActive(false);
        dialogue.text = "";
        crosshair.SetActive(true);
        canGrab = true;
    }

}
