/*
 * When the player enters this trigger, the code shows the scare object, freezes PlayerMovement1
 * and stops the running sound. A coroutine then raises pauseBlocker and cuts the ambience. After
 * three seconds it swaps the scare for a black screen, and four seconds later it loads scene "10".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class jumpscare : MonoBehaviour
{
    public GameObject jumpscareTrig;
    public GameObject blackscreen;
    public GameObject pauseBlocker;

    public AudioSource running;
    public AudioSource amb;
    public AudioSource forest;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            jumpscareTrig.SetActive(true);

            PlayerMovement1.pauseMovement = true;
            running.Stop();

            StartCoroutine(scare());
        }
    }

    IEnumerator scare()
    {
        pauseBlocker.SetActive(true);
        amb.Stop();
        forest.Stop();
        yield return new WaitForSeconds(3);
        jumpscareTrig.SetActive(false);
        blackscreen.SetActive(true);

        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("10");
    }
}
