/*
 * Hold-to-grab interaction. While the camera is in range and presets08.canGrab is true, holding E
 * fills a progress circle. When the value reaches 3, this object is replaced by cameraObj and
 * EjfaceHitbox is enabled. Releasing E or leaving range resets the progress.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class cameraGrab : MonoBehaviour
{
    public bool interactable;
    
    public TMP_Text itemText;
    
    public GameObject infoText;
    
    public GameObject circle;

    public GameObject cameraObj;

    public GameObject EjfaceHitbox;

    public Slider circleSlider;

    public float csValue;
    
    // Start is called before the first frame update
    void Start()
    {
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        // The slider only mirrors csValue; the progress is driven here, not by the slider.
        circleSlider.value = csValue;

        if (interactable == true) 
        {
            if (Pause.isPaused == false) 
            {
                if(Input.GetKey(KeyCode.E)) 
                {
                    itemText.text = "";
                    infoText.SetActive(false);
                    circle.SetActive(true);
                    
                    if (presets08.canGrab == true) 
                    {
                        // At 1.2 per second, reaching 3 takes about 2.5 seconds of continuous
                        // holding.
                        csValue = csValue + 1.2f * Time.deltaTime;
                    }
                }

                if(Input.GetKeyUp(KeyCode.E) && presets08.canGrab == true) 
                {
                    csValue = 0;
                    circle.SetActive(false);
                    itemText.text = "Camera";
                }
            }
        } else 
        {
            circle.SetActive(false);
            csValue = 0;
        }

        // This check sits outside the input block, so the swap happens on the frame the value
        // reaches 3; deactivating this object stops further updates.
        if (csValue >= 3) 
        {
            EjfaceHitbox.SetActive(true);
            cameraObj.SetActive(true);
            interactable = false;
            circle.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera") && presets08.canGrab == true) 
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
