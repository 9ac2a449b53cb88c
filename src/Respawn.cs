/*
 * Holds both players and their spawn points, and puts a player 2 units above its spawn on request.
 * spawn1 is not looked up in Start, so the inspector or another script must set it before resetMap
 * or resetPlayer1 runs.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;

    public GameObject spawn1;
    public GameObject spawn2;

    /// <summary>
    /// For example, a spawn at (3, 0, 5) places the player at (3, 2, 5).
    /// </summary>
    private Vector3 up = new Vector3(0,2,0);


    void Start()
    {
        spawn2 = GameObject.Find("Spawn2");
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
    }

    void Update()
    {
        
    }

    public void resetMap()
    {
        player1.transform.position = spawn1.transform.position + up;
        player2.transform.position = spawn2.transform.position + up;
    }
    public void resetPlayer1()
    {
        player1.transform.position = spawn1.transform.position + up;
    }

    public void resetPlayer2()
    {
        player2.transform.position = spawn2.transform.position + up;
    }
}
