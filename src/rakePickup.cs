/*
 * Lets the player pick up a rake with E while the camera is inside this object's trigger and the
 * game is not paused. Picking it up hides this object, clears the label and activates the held
 * rake.
 */
using UnityEngine;
using TMPro;

public class rakePickup : MonoBehaviour
{
    public bool interactable;
    public TMP_Text itemText;
    public GameObject rake;

    // Start is called before the first frame update
    void Start()
    {
        interactable = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused){
            if (Input.GetKeyDown(KeyCode.E)){
                gameObject.SetActive(false);
                itemText.text = "";
                rake.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Called on every physics step while the overlap lasts, so the label is set again each step.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = true;
            itemText.text = "Rake";
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = false;
            itemText.text = "";
        }
    }
}
