/*
 * Runs the title screen. The buttons swap which panels are shown, and Back restores the starting
 * layout. StartGame blocks further clicks and shows the fade-in overlay. It also sets started,
 * which makes Update lower the music, and starts the fade coroutine, which loads the intro scene
 * four seconds later. Update writes musicVol into the audio source and frees the cursor on every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject play;
    public GameObject opt;
    public GameObject creds;
    public GameObject exit;
    public GameObject back;
    public GameObject settings;
    public GameObject clickblock;
    public GameObject credits;
    public GameObject logo;
    public GameObject blackscreenFadeIn;

    public AudioSource music;
    public float musicVol;

    public bool started;

    // Start is called before the first frame update
    void Start()
    {
        started = false;
    }

    void Update()
    {
        // musicVol is the value that controls the volume, because it overwrites music.volume on
        // every frame; setting the source volume anywhere else has no lasting effect.
        music.volume = musicVol;

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        if (started == true)
        {
            // Once started, the volume falls by 1 per second, so a starting value of 1 reaches 0
            // after one second of frames.
            musicVol -= (1 * Time.deltaTime);
        }
    }

    public void StartGame()
    {
        // The scene loads four seconds after this call. clickblock is raised so that no other
        // button can be pressed in the meantime.
        StartCoroutine(fade());
        started = true;
        clickblock.SetActive(true);
        Cursor.visible = false;
        blackscreenFadeIn.SetActive(true);
    }

    // Options
    public void Options()
    {
        play.SetActive(false);
        opt.SetActive(false);
        creds.SetActive(false);
        exit.SetActive(false);
        back.SetActive(true);
        settings.SetActive(true);
        logo.SetActive(false);
    }

    // Credits
    public void Credits()
    {
        play.SetActive(false);
        opt.SetActive(false);
        creds.SetActive(false);
        exit.SetActive(false);
        back.SetActive(true);
        credits.SetActive(true);
        logo.SetActive(false);
    }

    // Quit
    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Back hides both the settings and credits panels, so the same button returns from either
    /// Options or Credits.
    /// </summary>
    public void Back()
    {
        play.SetActive(true);
        opt.SetActive(true);
        creds.SetActive(true);
        exit.SetActive(true);
        back.SetActive(false);
        credits.SetActive(false);
        settings.SetActive(false);
        logo.SetActive(true);
    }

    IEnumerator fade()
    {
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("intro");
    }
}
