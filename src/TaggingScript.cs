/*
 * Tagging based on triggers. A Runner-tagged collider that enters the trigger is recorded as
 * otherPlayer. Pressing Q while one is recorded makes this object the Runner and the other the
 * Chaser. The record clears when that same object leaves.
 */
using UnityEngine;

public class TaggingScript : MonoBehaviour
{
    [SerializeField]
    private bool isNearRunner;

    public GameObject otherPlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Q) && isNearRunner)
        {
            TagPlayer();
        }
    }

    private void OnTriggerEnter(Collider collision) {

        if (collision.transform.tag.Equals("Runner"))
        {
            isNearRunner = true;
            otherPlayer = collision.transform.gameObject;
        }
        else
        {
            // Any other collider entering clears the record, even if a Runner is still inside.
            isNearRunner = false;
            otherPlayer = null;
        }
    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject == otherPlayer)
        {
            isNearRunner = false;
            otherPlayer = null;
        }
    }

    public void TagPlayer() 
    {
        Debug.Log("Player Tagged");
        gameObject.tag = "Runner";
        // isNearRunner is true only while otherPlayer is set, so the check in Update keeps this
        // from running on null.
        otherPlayer.tag = "Chaser";
    }
}
