/*
 * Plays a scripted scene once when the player enters this trigger. Movement is paused, black bars
 * appear and the view gets a fixed facing, while a coroutine times a cup drop and dialogue before
 * giving control back. Afterwards follower keeps turning toward target, and the static canLook
 * flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class coffeeDrop : MonoBehaviour
{
    public bool triggered;
    public bool follow;

    public Animator edwinCoffee;

    public GameObject coffee;
    public GameObject crosshair;
    public GameObject blackbars;
    public GameObject player;

    public AudioSource cupDrop;
    public AudioSource m11;
    public AudioSource m12;
    public AudioSource e12;

    public TMP_Text dialogue;

    public static bool canLook;

    public Transform follower;
    public Transform target;
    
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        follow = false;
        canLook = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (follow == true) 
        {
            Vector3 targetPosition = target.position;
            // Copying the follower's own height makes LookAt turn it only about the vertical axis,
            // so it never tilts up or down.
            targetPosition.y = follower.position.y;
            follower.LookAt(targetPosition);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            if (triggered == false) 
            {
                triggered = true;
                edwinCoffee.SetTrigger("shock");
                StartCoroutine(coffeeSpill());
                PlayerMovement.pauseMovement = true;
                blackbars.SetActive(true);
                crosshair.SetActive(false);
                // Sets the player to a yaw of 90 degrees, with no pitch or roll, before the scene
                // plays.
                player.transform.rotation = Quaternion.Euler(0,90,0);
            }
        }
    }

     IEnumerator coffeeSpill()
    {
        // Timeline from the trigger: the cup is shown at 0.4 s, the drop sound plays at 0.6 s,
        // dialogue appears at 1.1, 2.1 and 5.1 s, and control returns at 8.1 s.
        yield return new WaitForSeconds(0.4f);
        coffee.SetActive(true);  

        yield return new WaitForSeconds(0.2f);
        cupDrop.Play();
        yield return new WaitForSeconds(0.5f);
        dialogue.text = "Mitch: What's going on?";
        m11.Play();
        yield return new WaitForSeconds(1f);
        dialogue.text = "Edwin: What the hell happened to you?! Take a look in the mirror!";
        e12.Play();
        yield return new WaitForSeconds(3f);
        dialogue.text = "Mitch: What are you talking about..?";
        m12.Play();
        yield return new WaitForSeconds(3f);
        dialogue.text = "";
        PlayerMovement.pauseMovement = false;
        blackbars.SetActive(false);
        crosshair.SetActive(true);
        follow = true;
        canLook = true;
    }
}
