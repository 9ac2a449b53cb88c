using UnityEngine;

public class P1FaceDir : MonoBehaviour
{
    public float rotationSpeed = 450;
    private Quaternion targetRotation;

    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Raw axes give -1, 0 or 1, so only eight directions are possible.
        Vector3 moveDirection = new Vector3(Input.GetAxisRaw("Hor2"),0, Input.GetAxisRaw("Vert2"));

        // With no input the last facing is kept; LookRotation of zero would be undefined.
        if (moveDirection != Vector3.zero) 
        {
            targetRotation = Quaternion.LookRotation(moveDirection);
            // Turns at most rotationSpeed (450) degrees per second.
            transform.eulerAngles = Vector3.up * Mathf.MoveTowardsAngle(transform.eulerAngles.y, targetRotation.eulerAngles.y, rotationSpeed * Time.deltaTime);
        }
    }
}
