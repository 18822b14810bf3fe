using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows one narration line with its voice clip the first time the player enters this trigger, and
/// clears it 6 seconds later. triggered stops later entries from replaying it.
/// </summary>
public class tellingStory : MonoBehaviour
{
    public bool triggered;
    public TMP_Text dialogue;
    public AudioSource m2;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player") && triggered == false){
            triggered = true;
            m2.Play();
            dialogue.text = "<i>After my house was foreclosed, I moved in with my brother, Edwin, whom I hadn't seen for 10 years.</i>";
            StartCoroutine(hideDialogue());
        }
    }

    /// <summary>
    /// Clears the shared dialogue text even if another script has written to it during the 6
    /// seconds.
    /// </summary>
    IEnumerator hideDialogue(){
        yield return new WaitForSeconds(6);
        dialogue.text = "";
    }
}
