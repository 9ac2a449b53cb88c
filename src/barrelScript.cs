/*
 * When an object tagged Runner or Chaser hits the barrel, it destroys itself 3 seconds later.
 */
using UnityEngine;

public class barrelScript : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag.Equals("Runner") || collision.transform.tag.Equals("Chaser"))
        {
            Destroy(gameObject,3);
            Debug.Log("Collision");
        }
    }
}
