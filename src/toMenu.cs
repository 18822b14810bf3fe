using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// End-of-game return: 3 seconds after start it fades, then loads "menu" one second later.
/// </summary>
public class toMenu : MonoBehaviour
{
    public GameObject blackscreenFadeIn;
    

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(tomenu());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator tomenu(){
        yield return new WaitForSeconds(3);
        blackscreenFadeIn.SetActive(true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("menu");
    }
    
}
