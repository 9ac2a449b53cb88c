using UnityEngine;

/// <summary>
/// Places Player1 on this marker at start and registers the marker as spawn1 with the Manager's
/// Respawn.
/// </summary>
public class P1Spawn : MonoBehaviour
{
    public GameObject player1;

    // Start is called before the first frame update
    void Start()
    {
        // Lift of 1.5 applies only to the first placement; Respawn later uses 2.
        Vector3 up = new Vector3(0, 1.5f, 0 ); 


        player1 = GameObject.Find("Player1");
        player1.transform.position = gameObject.transform.position + up;
        GameObject.Find("Manager").GetComponent<Respawn>().spawn1 = gameObject;
    }
}
