/*
 * Handles the first player's tagging and fall reset through the "Manager" object. Each frame
 * rangeFinder marks the runner as near when this player is the Chaser and "Player2" is within
 * detectionRange. Pressing J while near calls TagPlayer, which swaps roles, resets the timer,
 * gives player one a point, returns both players to their spawns and plays a sound. Falling to y
 * -0.4 or below sends player 1 back to its spawn.
 */
using UnityEngine;

public class FirstPlyrTagging : MonoBehaviour
{
    [SerializeField]
    private bool isNearRunner;
    public GameObject manager;

    public GameObject otherPlayer;

    public float detectionRange;

    public AudioClip triggerSound;
    public AudioSource musicSource;
    void Start()
    {
        manager = GameObject.Find("Manager");

        otherPlayer = GameObject.Find("Player2");


        musicSource = GetComponent<AudioSource>();

    }

    void Update()
    {

        rangeFinder();

        if (Input.GetKeyDown(KeyCode.J) && isNearRunner)
        {
            TagPlayer();
        }

        // The check runs every frame, so the player is sent back to the spawn as soon as it drops
        // to this height.
        if (gameObject.transform.position.y <= -0.4) 
        {
            manager.GetComponent<Respawn>().resetPlayer1();
        }
    }

    public void TagPlayer()
    {
        Debug.Log("Player Tagged");
        manager.GetComponent<TaggingAndScoringManager>().changeTags();
        manager.GetComponent<TaggingAndScoringManager>().timerReset();
        manager.GetComponent<TaggingAndScoringManager>().playerOneScore();
        manager.GetComponent<Respawn>().resetMap();
        musicSource.PlayOneShot(triggerSound);
    }
    void rangeFinder() 
    {

        // Only the Chaser can be near. For example, with detectionRange 2, a distance of 1.8
        // counts and 2.1 does not.
        if (gameObject.tag == "Chaser" && Vector3.Distance( otherPlayer.transform.position, gameObject.transform.position) <= detectionRange)
        {
            isNearRunner = true;
        }
        else
        {
            isNearRunner = false;
        }
    }
}
