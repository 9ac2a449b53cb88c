using UnityEngine;

/// <summary>
/// Follows Player1 at the offset measured at start, without rotating.
/// </summary>
public class Camera1 : MonoBehaviour
{
    public GameObject Player1;

    Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
       Player1 = GameObject.Find("Player1");
       // The offset is fixed once; it is not updated if the camera is moved later.
       offset = transform.position - Player1.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Player1.transform.position + offset;
    }
}
