/*
 * While isRotating is true, spins the object each frame by rotateDirection times rotateSpeed
 * degrees per second.
 */
using UnityEngine;

public class WheelController : MonoBehaviour
{
    public Vector3 rotateDirection;
    public float rotateSpeed;
    public bool isRotating;

    // Update is called once per frame
    void Update()
    {
        if (isRotating)
        {
            transform.Rotate(rotateDirection * rotateSpeed * Time.deltaTime);
        }
    }
}
