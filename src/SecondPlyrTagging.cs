/*
 * Lets the second player tag Player1 when it is the Chaser and within detectionRange. A tag calls
 * the Manager's TaggingAndScoringManager and Respawn in a fixed order and plays a sound. Falling
 * below a height limit respawns this player.
 */
using UnityEngine;

public class SecondPlyrTagging : MonoBehaviour
{
    /// <summary>
    /// Finds the other player and manager resources
    /// </summary>
    // Start is called before the first frame update


    [SerializeField]
    bool isNearRunner;

    public GameObject otherPlayer;
    public GameObject manager;
    public float detectionRange;
    public AudioClip triggerSound;
    public AudioSource musicSource;
  
    
    void Start()
    {
        // These lookups by name replace whatever was set in the Inspector.
        otherPlayer = GameObject.Find("Player1");
        manager = GameObject.Find("Manager");
        musicSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        rangeFinder();

        // Return and Tag2 both tag only while isNearRunner.
        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("Tag2")) && isNearRunner == true)
        {
            TagPlayer();
        }

        // Stays true on every frame while the player is below the limit, so resetPlayer2 is called
        // each of those frames.
        if (gameObject.transform.position.y <= -0.4f)
        {
            manager.GetComponent<Respawn>().resetPlayer2();
        }
        
    }

    public void TagPlayer()
    {
        Debug.Log("Player Tagged");
        // Tags change first, then the timer resets, then player two scores, then the map resets.
        manager.GetComponent<TaggingAndScoringManager>().changeTags();
        manager.GetComponent<TaggingAndScoringManager>().timerReset();
        manager.GetComponent<TaggingAndScoringManager>().playerTwoScore();
        manager.GetComponent<Respawn>().resetMap();

        musicSource.PlayOneShot(triggerSound);
    }

    private void rangeFinder()
    {
        // A Runner is never near, whatever the distance.
        if (gameObject.tag == "Chaser" && Vector3.Distance(otherPlayer.transform.position, gameObject.transform.position) <= detectionRange)
        {
            isNearRunner = true;
        }
        else
        {
            isNearRunner = false;
        }
    }
}
