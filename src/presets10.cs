/*
 * Plays a timed doctor monologue after a fade out. Each line of text is shown with its own voice
 * clip, d6 to d10, and held for a set time before the next. After the last line clears, a fade in
 * runs and scene "11" loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class presets10 : MonoBehaviour
{
    public GameObject blackscreenFadeOut, blackscreen, blackscreenFadeIn;
    public TMP_Text dialogue;
    public AudioSource d6, d7, d8, d9, d10;
    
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
        blackscreenFadeOut.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        // Movement comes back after only 0.2 seconds, so the player can move during the whole
        // monologue.
        PlayerMovement.pauseMovement = false;

        yield return new WaitForSeconds(2);
        dialogue.text = "Doctor: Good morning, Mitch.";
        
        d6.Play();
        yield return new WaitForSeconds(2.5f);

        dialogue.text = "Doctor: I have some good and bad news.";
        d7.Play();
        yield return new WaitForSeconds(3);

        dialogue.text = "Doctor: The good news is that you only had minor injuries, and your parents are going to pick you up.";
        d8.Play();
        // Held 7 seconds, like the next line; these are the longest waits in the sequence.
        yield return new WaitForSeconds(7);

        dialogue.text = "Doctor: However, the bad news is that your brother, Edwin, was found dead.";
        d9.Play();
        yield return new WaitForSeconds(7);

        dialogue.text = "Doctor: I'm terribly sorry for your loss.";
        d10.Play();
        yield return new WaitForSeconds(4);

        dialogue.text = "";

        yield return new WaitForSeconds(2);
        blackscreenFadeIn.SetActive(true);
        yield return new WaitForSeconds(2);

        // Reached 29.7 seconds after Awake: 0.2 + 2 + 2.5 + 3 + 7 + 7 + 4 + 2 + 2.
        SceneManager.LoadScene("11");

    }

}
