/*
 * Gives the Manager's TaggingAndScoringManager this object's Image as its timerBar on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerbar : MonoBehaviour
{
    Image timer;

    void Update()
    {
        timer = GetComponent<Image>();

        GameObject.Find("Manager").GetComponent<TaggingAndScoringManager>().timerBar = timer;
    }
}
