/*
 * Timed sequence for its scene. It shows a black screen with a time caption, then ambience and
 * rustling. Seven seconds in, the player can move and EJ appears. Ten seconds after that the
 * ambience stops and the screen turns black. Scene "03" loads 19 seconds after Awake. The waits
 * use scaled time, so pausing delays every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class presets02 : MonoBehaviour
{
    public GameObject blackscreenFadeOut;
    public GameObject blackscreen;
    public GameObject timeText;
    public GameObject ej;

    public AudioSource amb;
    public AudioSource rustling;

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
        rustling.Play();
        yield return new WaitForSeconds(2);
        PlayerMovement.pauseMovement = false;
        blackscreen.SetActive(false);
        blackscreenFadeOut.SetActive(true);
        // EJ appears in the same frame that movement returns, as the screen starts fading in.
        ej.SetActive(true);
        yield return new WaitForSeconds(10);
        amb.Stop();
        blackscreen.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("03");
    }
}
