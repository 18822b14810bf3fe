/*
 * Shakes the player camera as the scene wakes and freezes PlayerMovement1 for 0.2 seconds, after
 * which run releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class presets09 : MonoBehaviour
{
    public Animator playerCam;

    void Awake()
    {
        playerCam.SetTrigger("shake");
        PlayerMovement1.pauseMovement = true;
        StartCoroutine(run());
    }

    void Update()
    {
        
    }

    IEnumerator run()
    {
        yield return new WaitForSeconds(0.2f);
        PlayerMovement1.pauseMovement = false;
    }

}
