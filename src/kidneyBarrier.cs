using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Shows a short thought when the player walks into this trigger.
/// </summary>
public class kidneyBarrier : MonoBehaviour
{
    public TMP_Text dialogue;
    private IEnumerator timer;

    void Start()
    {
        dialogue.text = "";
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // The coroutine clears the text after 2.5 seconds. Entering again restarts the text
            // and replaces the earlier timer with another.
            if (timer != null) StopCoroutine(timer);
            timer = dialog();
            StartCoroutine(timer);
            dialogue.text = "<i>What's that thing on the floor..?</i>";
        }
    }

    IEnumerator dialog()
    {
        yield return new WaitForSeconds(2.5f);
        dialogue.text = "";
        StopCoroutine(dialog());
    }
}
