using UnityEngine;

//This script is meant to be placed on a portal to teleport the player to the other end
public class TeleportScript : MonoBehaviour
{
    //The destination and sound played is based on the script playing
    public Transform TeleportHere;
    /// <summary>
    /// Played through SoundClip's own clip; this field is not read here.
    /// </summary>
    public AudioClip triggerTeleport;
    public AudioSource SoundClip;
    public float distance = 0.3f;

    private void Update()
    {
        // The destination is re-read from the Manager every frame, so all portals send players to
        // whichever TpDest last registered.
        TeleportHere = GameObject.Find("Manager").GetComponent<TeleportManager>().tpDest.transform;
    }
    private void OnTriggerEnter(Collider other)
    {
        //Checks for player tags to make sure the right players are getting teleported
        if (other.tag == "Chaser" || other.tag == "Runner") 
        {
            //Checks the distance between the player and the portal for proper teleportation in order to prevent accidental teleports
            if (Vector3.Distance(transform.position, other.transform.position) > distance)
            {
                // Only the position moves; rotation and velocity carry over.
                other.transform.position = TeleportHere.position;
                SoundClip.Play();
            }
        }
    }
}
