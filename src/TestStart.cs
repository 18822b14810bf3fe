using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu button handler that loads the scene named "Test".
/// </summary>
public class TestStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Test(){
        SceneManager.LoadScene("Test");
    }
}
