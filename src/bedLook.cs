/*
 * Mouse look held to a limited arc. It seeds and loads a stored sensitivity, then on each unpaused
 * frame turns the camera in pitch and yaw and turns playerBody by the same yaw the arc accepted.
 * Awake runs before Start, so the slider is filled before the cursor is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class bedLook : MonoBehaviour
{
    public Transform playerBody;

    private float xRotation = 0f;
    private float yRotation = 0f;
    public float Sensitivity;

    public float mouseSensitivity;
    public Slider SensSlider;

    void Start ()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false; 
    }

    void Awake ()
    {
        if(PlayerPrefs.HasKey("SensValue"))
        {
            PlayerPrefs.GetFloat("SensValue");       
        } else 
        {
            // With no stored value yet, 1.5 is written so LoadSens always has a key to read.
            PlayerPrefs.SetFloat("SensValue", 1.5f); 
        }   

        LoadSens();
    }

    //Slider

    public void SaveSens()
    {
        float saveValue = SensSlider.value;      
        PlayerPrefs.SetFloat("SensValue", saveValue);
        LoadSens();     
    }
    
    private void LoadSens()
    {
        float loadValue = PlayerPrefs.GetFloat("SensValue");

        SensSlider.value = loadValue;
        mouseSensitivity = loadValue;
    }

    void Update ()
    {
        if(PlayerMovement.pauseMovement == false) 
        {
            // This is recomputed every frame as the slider value times Sensitivity, so it replaces
            // the value LoadSens assigned.
            mouseSensitivity = SensSlider.value * Sensitivity;

            float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
            float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

            xRotation -= mouseY;
            // Pitch is held between -40 and 20 degrees and yaw between -30 and 70, keeping the
            // view within a fixed arc; the body only turns by the yaw that the arc lets through.
            xRotation = Mathf.Clamp(xRotation, -40, 20);

            // Example: with yRotation at 65 and mouseX at 10, mouseX becomes 5, so yaw stops at 70
            // and the body turns only 5 degrees.
            mouseX = Mathf.Clamp(mouseX, -30 - yRotation, 70 - yRotation);
            yRotation += mouseX;
            yRotation = Mathf.Clamp(yRotation, -30, 70);   

            transform.localRotation = Quaternion.Euler(xRotation, yRotation, 0f);
        
            playerBody.Rotate(Vector3.up * mouseX);
        }
    }
}
