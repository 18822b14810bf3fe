/*
 * Moves a CharacterController on every physics step from the horizontal and vertical input axes,
 * relative to where the object faces, and adds gravity over time. Cutscene scripts set the static
 * pauseMovement flag, which switches walking speed between 4 and 0. Gravity still applies while
 * movement is paused.
 */
using UnityEngine;
using TMPro;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController controller;

    public Transform groundCheck;

    public LayerMask groundMask;

    public float speed = 12f;
    public float gravity = -9.81f;
    public float groundDistance = 0.4f;

    Vector3 velocity;
    bool isGrounded;

    public static bool pauseMovement;

    void Start()
    {
        
    }
    
    void FixedUpdate()
    {
        //check for gravity
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        // Setting -2 rather than 0 keeps the controller pressed onto the ground, so the sphere
        // check still finds ground on the next step.
        if (isGrounded && velocity.y < 0)
        {
            velocity.y = -2f;
        }

        //movement
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.fixedDeltaTime);

        //gravity
        velocity.y += gravity * Time.fixedDeltaTime;
        controller.Move(velocity * Time.fixedDeltaTime);

        // Speed is chosen after the moves above, so a change to pauseMovement takes effect on the
        // following physics step. The field's starting value of 12 is used only for the first
        // step.
        if (pauseMovement == false)
        {
            speed = 4f;
        }
        else
        {
            speed = 0f;
        }
    }
}
