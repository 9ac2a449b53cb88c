using UnityEngine;

/// <summary>
/// Registers itself as the shared destination every frame, so with several of these in the scene
/// the last one updated wins.
/// </summary>
public class TpDest : MonoBehaviour
{
    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        GameObject.Find("Manager").GetComponent<TeleportManager>().tpDest = gameObject;
    }

}
