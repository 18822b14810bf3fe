using UnityEngine;

/// <summary>
/// Turns the enemy toward the target on the horizontal plane only.
/// </summary>
public class LookAtPlayer : MonoBehaviour
{
    public GameObject player;
    public Transform enemylocation;
    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        var targetPosition = target.position;
        // Using the enemy's own height keeps it upright instead of tilting up or down at the
        // target.
        targetPosition.y = enemylocation.position.y;
        enemylocation.LookAt(targetPosition);
    }
}
