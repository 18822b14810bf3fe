/*
 * A one-press pickup: pressing E in range plays a grab sound and enables scareTrigg and deadEdwin.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class cameraGrabEnd : MonoBehaviour
{
    public bool interactable;
    
    public TMP_Text itemText;

    public AudioSource grab;

    public GameObject deadEdwin;

    public GameObject scareTrigg;
    
    // Start is called before the first frame update
    void Start()
    {
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) 
        {
            if (Pause.isPaused == false) 
            {
                if(Input.GetKeyDown(KeyCode.E)) 
                {
                    itemText.text = "";
                    // Instead of being deactivated, the object is moved far away, so it stays
                    // active but out of the player's reach.
                    gameObject.transform.position = new Vector3(9999f,9999f,9999f);
                    grab.Play();
                    // scareTrigg and deadEdwin are only switched on here, never off.
                    scareTrigg.SetActive(true);
                    deadEdwin.SetActive(true);
                    
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera")) 
        {
            interactable = true;
            itemText.text = "Camera";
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
}
