/*
 * Keeps the fullscreen toggle and volume slider in step with the screen and a stored volume. Start
 * writes a volume of 1 when no "VolumeValue" is stored, then LoadVolume copies the stored value to
 * the slider and to AudioListener.volume. SaveVolume stores the slider value and reloads it the
 * same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public Toggle fullscreenTog;
    public Slider volumeSlider;

    void Awake()
    {
        Application.targetFrameRate = 60;
    }
    // Start is called before the first frame update
    void Start()
    {
        fullscreenTog.isOn = Screen.fullScreen;

        if (PlayerPrefs.HasKey("VolumeValue")){
            PlayerPrefs.GetFloat("VolumeValue");
        }
        else{
            PlayerPrefs.SetFloat("VolumeValue", 1);
        }

        LoadVolume();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ApplyGraphics(){
        Screen.fullScreen = fullscreenTog.isOn;
    }

    public void SaveVolume(){
        float volumeValue = volumeSlider.value;
        PlayerPrefs.SetFloat("VolumeValue", volumeValue);
        LoadVolume();
    }

    void LoadVolume(){
        float volumeValue = PlayerPrefs.GetFloat("VolumeValue");
        volumeSlider.value = volumeValue;
        AudioListener.volume = volumeValue;
    }
}
