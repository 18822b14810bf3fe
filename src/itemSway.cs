/*
 * Tilts the held item against raw mouse movement and eases it toward that tilt each frame, so it
 * settles back to identity local rotation when the mouse stops.
 */
using UnityEngine;

public class itemSway : MonoBehaviour
{
    [SerializeField] private float smooth;
    [SerializeField] private float swayMultiplier;
    
    void Update()
    {
        float mouseX = Input.GetAxisRaw("Mouse X") * swayMultiplier;
        float mouseY = Input.GetAxisRaw("Mouse Y") * swayMultiplier;

        Quaternion newX = Quaternion.AngleAxis(-mouseY, Vector3.left);
        Quaternion newY = Quaternion.AngleAxis(mouseX, Vector3.down);

        Quaternion target = newX * newY;

        transform.localRotation = Quaternion.Slerp(transform.localRotation, target, smooth * Time.deltaTime);
    }
}
