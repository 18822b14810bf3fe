/*
 * Hospital cutscene started from Awake. It opens with a long black screen, music and a time
 * caption. The doctor conversation follows in two shots, doctor1 then doctor2, with a black cut
 * between them in which the stomach object appears. Each line sets its text and clip together and
 * is cleared after the following wait. Movement stays frozen for the whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class presets06 : MonoBehaviour
{
    public GameObject blackscreenFadeOut;
    public GameObject blackscreen;
    public GameObject timeText;
    public GameObject mirror;
    public GameObject crosshair;
    public GameObject blackbars;
    public GameObject doctor1;
    public GameObject doctor2;
    public GameObject stomach;
    public GameObject pauseBlocker;
    public GameObject player;

    public AudioSource music;
    public AudioSource d1;
    public AudioSource d2;
    public AudioSource d3;
    public AudioSource d4;
    public AudioSource m13;
    public AudioSource m14;
    public TMP_Text dialogue;

    // Start is called before the first frame update
    void Awake()
    {
        StartCoroutine(presetEvent());
        PlayerMovement.pauseMovement = true;
        dialogue.text = "";
        // doctor1 is hidden at load and shown with the first shot, 1 + 6.5 + 3 + 2 = 12.5 seconds
        // in.
        doctor1.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator presetEvent()
    {
        blackscreen.SetActive(true);
        yield return new WaitForSeconds(1);
        music.Play();
        mirror.SetActive(true);
        yield return new WaitForSeconds(6.5f);
        timeText.SetActive(true);
        yield return new WaitForSeconds(3);
        timeText.SetActive(false);
        yield return new WaitForSeconds(2);
        blackbars.SetActive(true);
        // The black screen is removed and the fade-out overlay is turned on in the same frame,
        // together with the letterbox bars.
        blackscreen.SetActive(false);
        blackscreenFadeOut.SetActive(true);
        doctor1.SetActive(true);
        yield return new WaitForSeconds(1f);
        d1.Play();
        dialogue.text = "Doctor: It seems like you've been sleepwalking, Mitch. I have no other explanation for that.";
        yield return new WaitForSeconds(6);
        dialogue.text = "Mitch: That's strange.";
        m13.Play();
        yield return new WaitForSeconds(2);
        dialogue.text = "";
        yield return new WaitForSeconds(2);
        d2.Play();
        dialogue.text = "Doctor: Indeed. But there is something more disturbing than that gash.";
        yield return new WaitForSeconds(6);
        dialogue.text = "";
        blackscreen.SetActive(true);
        // The overlay is turned off during the cut, so the later SetActive(true) is a new
        // activation rather than a call on an object that is already active.
        blackscreenFadeOut.SetActive(false);
        // The two half-second waits together give one second of black before the stomach object
        // appears.
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(0.5f);
        stomach.SetActive(true);
        yield return new WaitForSeconds(2f);
        d3.Play();
        dialogue.text = "Doctor: You somehow lost your kidney last night.";
        yield return new WaitForSeconds(3);
        dialogue.text = "";
        yield return new WaitForSeconds(1);
        // Switching from doctor1 to doctor2 happens in the same frame that the black screen lifts
        // and the overlay returns, so the second shot opens with doctor2 already in place.
        doctor1.SetActive(false);
        dialogue.text = "";
        blackscreen.SetActive(false);
        blackscreenFadeOut.SetActive(true);
        doctor2.SetActive(true);
        yield return new WaitForSeconds(1f);
        dialogue.text = "Mitch: W-What..?";
        m14.Play();
        yield return new WaitForSeconds(2);
        d4.Play();
        dialogue.text = "Doctor: Unfortunately, we don't know how that happened. I'm sorry, Mitch.";
        yield return new WaitForSeconds(7);
        dialogue.text = "";
        // Control comes back 46.5 seconds after load. blackbars, movement, crosshair and pause
        // are all restored in the same frame.
        blackbars.SetActive(false);
        PlayerMovement.pauseMovement = false;
        crosshair.SetActive(true);
        pauseBlocker.SetActive(false);
    }
}
