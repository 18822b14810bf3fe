/*
 * Final interaction. Once deadEdwin is active, pressing E in range locks movement, starts a
 * fade-in and runs a coroutine that plays the closing dialogue, a credits sequence and a music
 * fade before loading the "menu" scene. The music volume is set from musicVol every frame, so the
 * coroutine can start the fade just by setting a flag.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class intoCar : MonoBehaviour
{
    public bool interactable;
    public bool triggered;

    public bool stopmusic;

    public GameObject crosshair;
    public GameObject blackscreenFadeIn;
    public GameObject kidney;
    public GameObject deadEdwin;

    public TMP_Text itemText;
    public TMP_Text dialogue;
    public TMP_Text credits;

    public AudioSource dad;
    public AudioSource m20; 
    public AudioSource cardoor;

    public AudioSource music;
    public float musicVol;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        itemText.text = "";

        credits.text = "";

        stopmusic = false;

        musicVol = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // This is applied before any change this frame, so the fade is heard one frame later.
        music.volume = musicVol;

        if (interactable == true) 
        {
            if(Input.GetKeyDown(KeyCode.E) && Pause.isPaused == false && triggered == false) 
            {
                itemText.text = "";
                // triggered both blocks a second press and hides the prompt.
                triggered = true;
                StartCoroutine(car());
                PlayerMovement.pauseMovement = true;
                crosshair.SetActive(false);
                blackscreenFadeIn.SetActive(true);
            }
        }

        // From 0.5, at 0.5 per second, the volume reaches zero after about one second, well inside
        // the last three-second wait.
        if (stopmusic == true) 
        {
            musicVol -= 0.5f * Time.deltaTime;
        }
    }

    void OnTriggerStay(Collider other)
    {
        // The prompt appears only after deadEdwin has been activated and before the car
        // interaction has run.
        if (other.CompareTag("MainCamera") && triggered == false && deadEdwin.active == true) 
        {
            interactable = true;
            itemText.text = "Get in";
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

    IEnumerator car()
    {
        cardoor.Play();
        yield return new WaitForSeconds(3f);
        // Dialogue appears at 3 and 8 seconds after the press, kidney is shown at 6 seconds, and
        // the first credit card at 17.5 seconds.
        dialogue.text = "Father: Are you okay, son?";
        dad.Play();
        yield return new WaitForSeconds(3f);
        kidney.SetActive(true);
        dialogue.text = "";
        yield return new WaitForSeconds(2f);
        dialogue.text = "Mitch: Yeah. I'm okay, dad.";
        m20.Play();
        yield return new WaitForSeconds(3f);
        dialogue.text = "";
        yield return new WaitForSeconds(6.5f);
        // Thirteen cards are shown for 3 seconds each; TextMeshPro reads <br> as a line break.
        credits.text = "EYELESS JACK";
        yield return new WaitForSeconds(3f);
        credits.text = "DEVELOPED BY<br>telriZa/TelveVia";
        yield return new WaitForSeconds(3f);
        credits.text = "ORIGINAL CREEPYPASTA<br>Storyteller42";
        yield return new WaitForSeconds(3f);
        credits.text = "VOICE ACTING<br>Mitch - Tom Reyes @tomreyes<br>Edwin - Sam Ortiz @samortiz<br>Doctor - Lee Hart @leehart<br>Father - telriZa";
        yield return new WaitForSeconds(3f);
        credits.text = "MAP DESIGN<br>telriZa";
        yield return new WaitForSeconds(3f);
        credits.text = "HOUSE + CHARACTER MODELS<br>telriZa";
        yield return new WaitForSeconds(3f);
        credits.text = "OTHER MODELS<br>Unity Asset Store";
        yield return new WaitForSeconds(3f);
        credits.text = "MUSIC<br>All music is from the following Pixabay Users:<br>SOUNDCRAFTER<br>Ambient_Works_Free<br>Shadow_Composer<br>Harbor_Records";
        yield return new WaitForSeconds(3f);
        credits.text = "SOUNDS<br>Pixabay";
        yield return new WaitForSeconds(3f);
        credits.text = "TEXTURES/IMAGES<br>Freepik";
        yield return new WaitForSeconds(3f);
        credits.text = "IN-GAME ARTWORKS<br>telriZa";
        yield return new WaitForSeconds(3f);
        credits.text = "PLAYTESTING<br>Tom Reyes @tomreyes<br>@playtester_two";
        yield return new WaitForSeconds(3f);
        credits.text = "Thank you for playing!";
        yield return new WaitForSeconds(3f);
        credits.text = "";
        // The music fade starts only after the last card clears, and the menu loads 3 seconds
        // later, about 59.5 seconds after the press.
        stopmusic = true;
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("menu");
    }
}
