/*
 * Lets the player clear a leaf pile with E, but only while the held rake is active and the game is
 * not paused. Clearing plays the raking sound, adds one to the shared rakedCounter.rakedCount, and
 * hides both this pile and edwinDrink.
 */
using UnityEngine;
using TMPro;

public class raking : MonoBehaviour
{
    public bool interactable;
    public TMP_Text itemText;
    public GameObject rake, edwinDrink;
    public AudioSource rakingLeaves;

    // Start is called before the first frame update
    void Start()
    {
        interactable = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable && !Pause.isPaused && rake.active){
            if (Input.GetKeyDown(KeyCode.E)){
                itemText.text = "";
                rakingLeaves.Play();
                // rakedCounter reacts when this total reaches 1 and again when it reaches 27.
                rakedCounter.rakedCount++;
                gameObject.SetActive(false);
                edwinDrink.SetActive(false);
            }
        }
    }
    void OnTriggerStay(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = true;
            itemText.text = "Leaves";
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("MainCamera")){
            interactable = false;
            itemText.text = "";
        }
    }
}
