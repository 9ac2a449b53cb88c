/*
 * Loops a chest animation forever: on wake it takes the Animator and starts a coroutine that fires
 * "open", waits 2 seconds, fires "close", waits 2 more, then restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChestDemo : MonoBehaviour
{
    public Animator chestAnim;

    private void Awake()
    {
        chestAnim = GetComponent<Animator>();
        StartCoroutine(OpenCloseChest());
    }
    
   IEnumerator OpenCloseChest() 
    {
        chestAnim.SetTrigger("open");
        // Wait for 2 seconds
        yield return new WaitForSeconds(2f);

        chestAnim.SetTrigger("close");
        yield return new WaitForSeconds(2f);

        StartCoroutine(OpenCloseChest());
    }

}
