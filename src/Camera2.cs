using UnityEngine;

/// <summary>
/// Follows Player2 at the offset measured at start, without rotating.
/// </summary>
public class Camera2 : MonoBehaviour
{
    public GameObject Player2;

    Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
       Player2 = GameObject.Find("Player2");
       // The offset is fixed once; later camera moves in the scene are ignored.
       offset = transform.position - Player2.transform.position; 
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Player2.transform.position + offset;
    }
}
