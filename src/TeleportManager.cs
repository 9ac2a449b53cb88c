using UnityEngine;

/// <summary>
/// Holds the portal entry and destination; other scripts write and read tpDest through it.
/// </summary>
public class TeleportManager : MonoBehaviour
{
    public GameObject tpEntry;
    public GameObject tpDest;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
