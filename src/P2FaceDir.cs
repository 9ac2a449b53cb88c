/*
 * Turns the object around the vertical axis toward the raw "Horizontal" and "Vertical" input, at
 * most rotationSpeed degrees per second. It keeps its heading when there is no input.
 */
using UnityEngine;

public class P2FaceDir : MonoBehaviour
{
    public float rotationSpeed = 450;

    private Quaternion targetRotation;

    // Update is called once per frame
    void Update()
    {
        Vector3 moveDirection = new Vector3(Input.GetAxisRaw("Horizontal"),0, Input.GetAxisRaw("Vertical"));

        if (moveDirection != Vector3.zero) 
        {
            targetRotation = Quaternion.LookRotation(moveDirection);
            // At 450 degrees per second and a 0.02 second frame, it turns at most 9 degrees per
            // frame.
            transform.eulerAngles = Vector3.up * Mathf.MoveTowardsAngle(transform.eulerAngles.y, targetRotation.eulerAngles.y, rotationSpeed * Time.deltaTime);
        }
    }
}
