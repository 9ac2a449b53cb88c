/*
 * Moves the second player through its Rigidbody and drives its Animator. Update reads the axes and
 * holds on to button presses, and FixedUpdate uses them for jump and prone and then calls Movement
 * for crouch, run and forward motion. OnCollisionStay and OnCollisionExit set and clear isGrounded
 * for objects tagged Ground, and a jump needs that flag. Walk speed and the run bonus are added
 * together into one forward speed.
 */
using UnityEngine;

public class SecondPlayerMovementScript : MonoBehaviour
{
    #region Moving Player
    // Start is called before the first frame update

    [SerializeField]
    float moveSpeed = 5;
    /// <summary>
    /// Run bonus. Movement sets it to 5 or 0 on every physics step, so the Inspector value only
    /// counts before the first step.
    /// </summary>
    [SerializeField]
    float runSpeed = 5;
    [SerializeField]
    float verticalMovement = 1;
    [SerializeField]
    float horizontalMovement = 1;
   

    Animator animator;

    Rigidbody rb;

    [SerializeField]
    float jumpHeight = 6;

    
    [SerializeField]
    private bool isGrounded;

    bool jumpPressed, pronePressed, proneReleased;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        verticalMovement = Input.GetAxis("Vertical");
        horizontalMovement = Input.GetAxis("Horizontal");
        // One-frame button events are kept until the next physics step uses them.
        jumpPressed |= Input.GetButtonDown("Jump");
        pronePressed |= Input.GetButtonDown("Prone");
        proneReleased |= Input.GetButtonUp("Prone");
    }
    #endregion

    private void FixedUpdate()
    {
        if (jumpPressed && isGrounded == true){
            // An impulse adds jumpHeight units of momentum at once, so how high the player goes
            // depends on the Rigidbody's mass.
            rb.AddForce(Vector3.up * jumpHeight, ForceMode.Impulse);
            animator.SetBool("jumped", true);
        }

        if (Input.GetButtonUp("Jump") || isGrounded == false){
            animator.SetBool("jumped",false);
        }

        if (pronePressed){
            animator.SetBool("isProne",true);
            moveSpeed = 0;
        }

        if (proneReleased){
            animator.SetBool("isProne",false);
            // Walk speed goes back to a fixed 5, not to whatever value it had before prone.
            moveSpeed = 5;
        }
        // Clearing the flags after use makes each press act only once.
        jumpPressed = pronePressed = proneReleased = false;
       
        Movement();
    }

    private void OnCollisionStay(Collision collision){
        if (collision.transform.tag.Equals("Ground")){
            isGrounded = true;
        }
    }

    private void OnCollisionExit(Collision collision){
        if (collision.transform.tag.Equals("Ground")){
            isGrounded = false;
        }
    }

    private void Movement(){

        // runSpeed still holds the last step's Run state here, because it is rewritten further
        // down, so crouch starts only if Run was not held on the previous step.
        if(Input.GetButtonDown("Crouch") && runSpeed == 0)
        {
            animator.SetBool("isCrouched", true);


        }

        else if (Input.GetButtonUp("Crouch"))
        {
            animator.SetBool("isCrouched",false); 
        }

        if (Input.GetButton("Run"))
        {
            runSpeed = 5;
            animator.SetBool("isRunning",true);
        }

        else{
            runSpeed = 0;
            animator.SetBool("isRunning",false);
        }
       

        if (verticalMovement != 0 || horizontalMovement != 0)
        {
            // Moves along local forward whatever the stick direction; for example 5 walk plus 5
            // run with a 0.02 s step gives 0.2 units per step, and prone with Run held gives 0.1.
            transform.Translate(0, 0, (moveSpeed + runSpeed) * Time.fixedDeltaTime);
        }

        // Full diagonal input gives 1 + 1 = 2, so Speed can go above 1.
        animator.SetFloat("Speed",Mathf.Abs(horizontalMovement) + Mathf.Abs(verticalMovement));

    }
}
