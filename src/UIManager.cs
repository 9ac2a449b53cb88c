/*
 * Each frame copies the "Runner" or "Chaser" tag of "Player1" and "Player2" into their role text.
 * Any other tag leaves the text unchanged.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public TextMeshProUGUI firstPlyrRole;
    public TextMeshProUGUI secondPlyrRole;

    public GameObject player1;
    public GameObject player2;



    // Start is called before the first frame update
    void Start()
    {
        // Both players are looked up by name once, so these objects must exist when the scene
        // starts.
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
    }

    // Update is called once per frame
    void Update()
    {
        if (player1.tag == "Runner") {firstPlyrRole.text = "Runner"; }
        else if (player1.tag == "Chaser") {firstPlyrRole.text = "Chaser"; }
        if (player2.tag == "Runner") {secondPlyrRole.text = "Runner"; }
        else if (player2.tag == "Chaser") {secondPlyrRole.text = "Chaser"; }
    }
}
