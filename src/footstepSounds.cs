/*
 * Blends two footstep sources by surface. While movement keys are held and movement is not paused,
 * the source for footSoundChange.floorID fades up and the other fades down; with no keys held, or
 * while paused, both fade out.
 */
using UnityEngine;

public class footstepSounds : MonoBehaviour
{
    public bool moving;

    public AudioSource grassFootsteps;
    public AudioSource insideFootsteps;

    public float grassVol;
    public float insideVol;
    
    // Start is called before the first frame update
    void Start()
    {
        moving = false;
        grassVol = 0f;
        insideVol = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        grassFootsteps.volume = grassVol;
        insideFootsteps.volume = insideVol;

        // Movement is judged from the WASD keys alone, not from actual motion.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D)) 
        {
            moving = true;
        } else 
        {
            moving = false;
        }

        if (PlayerMovement.pauseMovement == false) 
        {
            if (footSoundChange.floorID == "outside") 
            {
                if (insideVol >= -0.01f) 
                {
                    // All fades run at 1 volume unit per second; the -0.01 and cap checks let a
                    // value pass its limit by at most one frame's step.
                    insideVol -= 1f * Time.deltaTime;
                }

                if (moving == true) 
                {
                    // Grass rises to about 0.32 and inside to about 0.2. At 60 frames per second,
                    // grass climbs by about 0.017 a frame and passes 0.32 after roughly 20 frames.
                    if (grassVol <= 0.32f) 
                    {
                        grassVol += 1f * Time.deltaTime;
                    }
                } else 
                {
                    if (grassVol >= -0.01f) 
                    {
                        grassVol -= 1f * Time.deltaTime;
                    }
                }
            }

            if (footSoundChange.floorID == "house") 
            {
                if (grassVol >= -0.01f) 
                {
                    grassVol -= 1f * Time.deltaTime;
                }

                if (moving == true) 
                {
                    if (insideVol <= 0.2f) 
                    {
                        insideVol += 1f * Time.deltaTime;
                    }
                } else 
                {
                    if (insideVol >= -0.01f) 
                    {
                        insideVol -= 1f * Time.deltaTime;
                    }
                }
            }
        } else 
        {
            if (insideVol >= -0.01f) 
            {
                insideVol -= 1f * Time.deltaTime;
            }
                
            if (grassVol >= -0.01f) 
            {
                grassVol -= 1f * Time.deltaTime;
            }
        }
    }
}
