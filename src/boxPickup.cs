/*
 * Lets the player pick up this box with E while the camera is in its trigger and the game is not
 * paused. It uses the static holding flag shared with boxInside, so only one box is carried at a
 * time. Picking up hides this object and shows boxHolding. Trying again while holding shows a
 * refusal message for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class boxPickup : MonoBehaviour
{
    public bool interactable;
    public static bool holding;
    public TMP_Text itemText;
    public TMP_Text infoText;
    public GameObject boxHolding;

    public Animator edwinAnim;

    public AudioSource boxGrab;
    
    // Start is called before the first frame update
    void Start()
    {
        interactable = false;

        holding = false;
        
        itemText.text = "";
        infoText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) 
        {
            if(Input.GetKeyDown(KeyCode.E) && Pause.isPaused == false) 
            {
                if (holding == false) 
                {
                    holding = true;
                    gameObject.SetActive(false);
                    itemText.text = "";
                    boxHolding.SetActive(true);
                    boxGrab.Play();

                    // When two boxes have already been delivered, picking up a box also fires the
                    // stopsHolding animation trigger.
                    if (boxInside.boxCount == 2) 
                    {
                        edwinAnim.SetTrigger("stopsHolding");
                    }
                } else 
                {
                    // The empty-text check keeps a second press from starting another hide
                    // coroutine while the message is shown.
                    if (infoText.text == "") 
                    {
                        StartCoroutine(infoTextHide());
                        infoText.text = "I won't take more than one at a time.";
                    }
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera")) 
        {
            interactable = true;
            itemText.text = "Box";
        }        
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera")) 
        {
            interactable = false;
            itemText.text = "";
        }        
    }

    IEnumerator infoTextHide() 
    {
        yield return new WaitForSeconds(2f);

        infoText.text = "";
        StopCoroutine(infoTextHide());
    }
}
