/*
 * Works the same as PlayerMovement with its own static pauseMovement flag, but the walking speed
 * is 9 instead of 4. jumpscare freezes this controller through that flag. Gravity is still applied
 * while paused, so a frozen player still falls.
 */
using UnityEngine;
using TMPro;

public class PlayerMovement1 : MonoBehaviour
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

        if (isGrounded && velocity.y < 0)
        {
            // A small downward speed, rather than zero, keeps the controller touching the ground,
            // so isGrounded stays true between steps.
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

        // The speed set here is used on the next FixedUpdate, after the current step's move has
        // already happened.
        if (pauseMovement == false)
        {
            speed = 9f;
        }
        else
        {
            speed = 0f;
        }
    }
}
