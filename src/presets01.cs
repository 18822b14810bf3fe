/*
 * Opening cutscene for its scene. Awake freezes the player, shows letterbox bars and the fade-out
 * overlay, and starts a coroutine. The coroutine plays three voiced lines over 1.5 + 5 + 4.5 + 4.5
 * = 15.5 seconds. It then sets off Edwin's walk animation, gives back movement and the crosshair,
 * and lowers pauseBlocker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class presets01 : MonoBehaviour
{
    public GameObject crosshair;
    public GameObject blackbars;
    public GameObject blackscreenFadeOut;
    public GameObject pauseBlocker;
    public TMP_Text dialogue;
    public Animator edwinAnim;

    public AudioSource m1;
    public AudioSource e1;
    public AudioSource e2;

    // Start is called before the first frame update
    void Awake()
    {
        PlayerMovement.pauseMovement = true;
        crosshair.SetActive(false);
        blackbars.SetActive(true);
        // The coroutine first waits 1.5 seconds, so clearing the dialogue and showing the overlay
        // after starting it still happens before any line appears.
        StartCoroutine(presetEvent());
        dialogue.text = "";
        blackscreenFadeOut.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator presetEvent()
    {
        yield return new WaitForSeconds(1.5f);
        m1.Play();
        dialogue.text = "Mitch: Well, those are my last things. I'm glad you didn't leave me in this, Edwin.";
        yield return new WaitForSeconds(5);
        dialogue.text = "Edwin: You're family, Mitch. Of course I'd be here for you, man.";
        e1.Play();
        yield return new WaitForSeconds(4.5f);
        dialogue.text = "Edwin: Let's just move those boxes inside already. It's getting cold.";
        e2.Play();
        yield return new WaitForSeconds(4.5f);
        dialogue.text = "";
        // "walk" must match a trigger parameter on Edwin's Animator for the walk to start.
        edwinAnim.SetTrigger("walk");
        PlayerMovement.pauseMovement = false;
        crosshair.SetActive(true);
        blackbars.SetActive(false);
        pauseBlocker.SetActive(false);
    }
}
