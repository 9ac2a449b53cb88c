/*
 * Moves the first player from the "Vert2" and "Hor2" axes and keyboard keys. Update samples the
 * axes and latches key-down and key-up events. FixedUpdate then uses those latches for jump and
 * prone, clears them, and calls Movement, which sets the crouch and run animator flags and moves
 * the player along its own forward axis. The collision callbacks keep isGrounded current for
 * touches with objects tagged "Ground", and only FixedUpdate reads it.
 */
using UnityEngine;

public class FirstPlayerMovementScript : MonoBehaviour
{
    private Animator animator;
    private Rigidbody rb;

    [SerializeField] private float moveSpeed = 5;
    /// <summary>
    /// The first Movement call overwrites this start value with 5 or 0, so it never moves the
    /// player.
    /// </summary>
    [SerializeField] private float runSpeed = 1500;

    [SerializeField] private float verticalMovement = 1;
    [SerializeField] private float horizontalMovement = 1;

    [SerializeField] private bool isGrounded;
    [SerializeField] private float jumpHeight = 6f;
    private bool jumpPressed, pronePressed, proneReleased;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        verticalMovement = Input.GetAxis("Vert2");
        horizontalMovement = Input.GetAxis("Hor2");
        // Key-down and key-up events last one frame, so they are kept here until the next physics
        // step uses them.
        jumpPressed |= Input.GetKeyDown(KeyCode.Space);
        pronePressed |= Input.GetKeyDown(KeyCode.X);
        proneReleased |= Input.GetKeyUp(KeyCode.X);
    }

    void FixedUpdate()
    {
        // A jump needs ground contact and adds an upward impulse of jumpHeight (6 by default).
        if (jumpPressed && isGrounded)
        {
            rb.AddForce(Vector3.up * jumpHeight, ForceMode.Impulse);
            animator.SetBool("jumped", true);
        }
        // The jump animation flag clears as soon as the player leaves the ground.
        if (Input.GetKeyUp(KeyCode.Space) || !isGrounded)
        {
            animator.SetBool("jumped", false);
        }

        if (pronePressed)
        {
            animator.SetBool("isProne", true);
            // Prone stops walking, and releasing it restores the literal 5, not any value set in
            // the inspector.
            moveSpeed = 0;
        }
        if (proneReleased)
        {
            animator.SetBool("isProne", false);
            moveSpeed = 5;
        }
        // Each latch is cleared after one physics step, so a press acts only once.
        jumpPressed = pronePressed = proneReleased = false;


        Movement();
    }

    void OnCollisionStay(Collision collision) 
    {

        if (collision.transform.tag.Equals("Ground"))
        {
           
            isGrounded = true;
        }

    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.transform.tag.Equals("Ground"))
        {
            isGrounded = false;
        }
    }

    public void Movement()
    {

        // runSpeed is read here before it is set below, so crouching depends on Shift having been
        // up during the previous step.
        if (Input.GetKey(KeyCode.LeftControl) && runSpeed == 0)
        {
            animator.SetBool("isCrouched", true);
        } 
        else if (Input.GetKeyUp(KeyCode.LeftControl))
        {
            animator.SetBool("isCrouched", false);
        }
        


        if (Input.GetKey(KeyCode.LeftShift))
        {
            runSpeed = 5;
            animator.SetBool("isRunning", true);
        } 
        else
        {
            runSpeed = 0;
            animator.SetBool("isRunning", false);
        }


        // Any axis input moves the player forward at moveSpeed plus runSpeed: 5 walking, 10
        // running, 0 prone (5 if prone while holding Shift). At a 0.02 step, running covers 0.2
        // units per step.
        if (verticalMovement != 0 || horizontalMovement != 0) 
        {
            transform.Translate(0, 0, (moveSpeed + runSpeed) * Time.fixedDeltaTime);
        }
        // Speed is the sum of the absolute axis values, so inputs of 0.5 and -0.5 give 1.
        animator.SetFloat("Speed", Mathf.Abs(horizontalMovement) + Mathf.Abs(verticalMovement));
    }
}
