/*
 * Counts boxes the player carries into this trigger in the static boxCount, which boxPickup
 * shares, and each frame shows the scene state for that count: placed boxes and swapped character
 * and door objects. Delivering a box clears boxPickup.holding and hides the held box. At a count
 * of two, picking up the next box starts a short thank-you exchange once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class boxInside : MonoBehaviour
{
    public static int boxCount;

    public bool triggered;

    public GameObject box1;
    public GameObject box2;
    public GameObject box3;
    public GameObject boxHolding;

    public GameObject edwin1;
    public GameObject edwin2;
    public GameObject edwin3;

    public GameObject fencedoor1;
    public GameObject fencedoor2;

    public GameObject door1;
    public GameObject door2;

    public TMP_Text dialogue;

    public AudioSource m3;
    public AudioSource e3;

    public AudioSource music;
    
    // Start is called before the first frame update
    void Start()
    {
        boxCount = 0;

        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        // These checks rerun every frame; calling SetActive again with the same state changes
        // nothing, and only counts 1 to 3 match a branch.
        if (boxCount == 1) 
        {
            box1.SetActive(true);
        }

        if (boxCount == 2) 
        {
            box2.SetActive(true);
            edwin1.SetActive(false);
            edwin2.SetActive(true);
            fencedoor1.SetActive(false);
            fencedoor2.SetActive(true);

            // triggered makes the exchange start only once, even though holding stays true across
            // many frames.
            if (boxPickup.holding == true && triggered == false) 
            {
                triggered = true;
                StartCoroutine(thanks());
            }
        }

        if (boxCount == 3) 
        {
            box3.SetActive(true);
            door1.SetActive(false);
            door2.SetActive(true);
            edwin2.SetActive(false);
            edwin3.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            if (boxPickup.holding == true)
            {
                boxCount++;
                boxPickup.holding = false;
                boxHolding.SetActive(false);
            }
        }
    }

    IEnumerator thanks()
    {
        // The lines run 1.5 seconds apart, and the text clears 3 seconds after the start.
        dialogue.text = "Edwin: Here.";
        e3.Play();
        yield return new WaitForSeconds(1.5f);
        m3.Play();
        dialogue.text = "Mitch: Thanks.";
        music.Play();
        yield return new WaitForSeconds(1.5f);
        dialogue.text = "";
    }
}
