using UnityEngine;
using TMPro;

/// <summary>
/// Trigger that finishes the rake chore: touching it swaps the held rake for the placed one and
/// disables itself, so it runs only once.
/// </summary>
public class putRakeBack : MonoBehaviour
{
    public GameObject rake, rakeHolding;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player")){
            rakeHolding.SetActive(false);
            rake.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
