using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins around world-independent local up at speed degrees per second, frame-rate
        // independent.
        transform.Rotate(Vector3.up * speed * Time.deltaTime);
    }
}
