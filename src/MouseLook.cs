/*
 * Gives a first-person view. Vertical mouse motion tilts this object up and down, and horizontal
 * motion turns playerBody. Both are scaled by a sensitivity that is kept in PlayerPrefs under
 * "SensValue" and shown on a slider. Looking is skipped while PlayerMovement.pauseMovement is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseLook : MonoBehaviour
{
    public float Sensitivity;

    public float mouseSensitivity;

    public Transform playerBody;

    float xRotation = 0f;

    public Slider SensSlider;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    private void Awake()
    {
        if (PlayerPrefs.HasKey("SensValue"))
        {
            PlayerPrefs.GetFloat("SensValue");
        }
        else
        {
            // On the first run the key is seeded with 1.5, so LoadSens always finds a value to
            // read.
            PlayerPrefs.SetFloat("SensValue", 1.5f);
        }

        LoadSens();
    }

    public void SaveSens()
    {
        float sens = SensSlider.value;
        PlayerPrefs.SetFloat("SensValue", sens);
        LoadSens();
    }

    void LoadSens()
    {
        float sense = PlayerPrefs.GetFloat("SensValue");
        SensSlider.value = sense;
        mouseSensitivity = sense;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerMovement.pauseMovement == false)
        {
        // The slider value times the Sensitivity multiplier is taken fresh on every frame, so this
        // replaces the value that LoadSens wrote into mouseSensitivity.
        mouseSensitivity = SensSlider.value * Sensitivity;

        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // The value is subtracted so that moving the mouse upward tilts the view upward.
        xRotation -= mouseY;
        // The tilt is limited to between -75 and 75 degrees. For example, an accumulated -90
        // becomes -75, so the view cannot flip over.
        xRotation = Mathf.Clamp(xRotation, -75f, 75f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f); //rotate camera
        playerBody.Rotate(Vector3.up * mouseX); //rotate player
        }
    }
}
