using UnityEngine;

/// <summary>
/// Places Player2 on this marker at start and registers the marker as spawn2 with the Manager's
/// Respawn.
/// </summary>
public class P2Spawn : MonoBehaviour
{
    public GameObject player2;

    // Start is called before the first frame update
    void Start()
    {
        // Starting lift of 2 matches the lift Respawn uses later.
        Vector3 up = new Vector3(0, 2f, 0);

        player2 = GameObject.Find("Player2");
        player2.transform.position = gameObject.transform.position + up;
        GameObject.Find("Manager").GetComponent<Respawn>().spawn2 = gameObject;
    }
}
