/*
 * When the player leaves this trigger volume, the code activates EJ once. From then on it sends
 * the NavMeshAgent to the player's position on every frame, so the agent keeps following. Nothing
 * resets spawn, so going back into the volume does not stop the chase.
 */
using UnityEngine;
using UnityEngine.AI;

public class outOfBounds : MonoBehaviour
{
    public GameObject EJ;
    public NavMeshAgent ai;
    public Transform player;
    public bool spawn;
    public bool triggered;

    Vector3 dest;

    // Start is called before the first frame update
    void Start()
    {
        spawn = false;
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (spawn == true)
        {
            // triggered keeps EJ's activation to the first frame, while the destination update
            // below runs on every frame.
            if (triggered == false)
            {
                EJ.SetActive(true);
                triggered = true;
            }
            dest = player.transform.position;
            ai.destination = dest;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            spawn = true;
        }
    }
}
