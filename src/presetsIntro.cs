/*
 * Runs a timed, narrated intro over a black screen with the cursor hidden, then loads scene "01".
 * Pressing Space in Update loads "01" at once, cutting the coroutine short. The skip hint is shown
 * only during the first line. Between lines the dialogue is cleared for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class presetsIntro : MonoBehaviour
{
    public GameObject blackscreenFadeOut, blackscreen, skip;
    public AudioSource amb, sound;
    public TMP_Text dialogue;
    
    void Awake()
    {
        StartCoroutine(presetEvent());
        dialogue.text = "";
        blackscreen.SetActive(true);
        // Nothing in this script makes the cursor visible again.
        Cursor.visible = false;
    }

    void Update()
    {
        // Checked every frame, even before the first line appears, so the intro can be skipped at
        // any point.
        if (Input.GetKeyDown(KeyCode.Space)){
            SceneManager.LoadScene("01");
        }
    }

    IEnumerator presetEvent()
    {
        yield return new WaitForSeconds(0.5f);

        dialogue.text = "Hello, my name is Mitch.";
        skip.SetActive(true);
        yield return new WaitForSeconds(2);

        dialogue.text = "";
        skip.SetActive(false);
        blackscreenFadeOut.SetActive(true);
        blackscreen.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        dialogue.text = "I'm here to tell you about an experience I had a few months ago.";
        yield return new WaitForSeconds(3);

        dialogue.text = "";
        yield return new WaitForSeconds(0.5f);

        dialogue.text = "I have no idea if it was paranormal or whatever stupid words people use to describe supernatural phenomena.";
        // The longest line is held for 6.5 seconds before its half-second gap.
        yield return new WaitForSeconds(6.5f);

        dialogue.text = "";
        yield return new WaitForSeconds(0.5f);

        dialogue.text = "But after this experience, I started to believe in it.";
        yield return new WaitForSeconds(3.5f);

        dialogue.text = "";
        sound.Play();
        yield return new WaitForSeconds(3);
        // Ambience stops 3 seconds after the sound plays, and the scene loads 3 seconds later,
        // 23 seconds from the start in total.
        amb.Stop();
        yield return new WaitForSeconds(3);

        SceneManager.LoadScene("01");
    }

}
