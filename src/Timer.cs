/*
 * Counts down from maxTime and shows the time left as the fill of this object's Image. When time
 * runs out it pauses through PauseMenu or shows the times-up screen and sets timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    Image timerBar;
    public float maxTime = 10 * 60f;
    float timeLeft;
    public GameObject timesUpText;
    public GameObject Background;
   



    public static bool GameIsPaused;

    public PauseMenu paused;


    private void Start()
    {
        timesUpText.SetActive(false);
        Background.SetActive(false);
        timerBar = GetComponent<Image>();
        timeLeft = maxTime;
    }


    // Update is called once per frame
    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            // With maxTime 600 and timeLeft 150, the fill is 0.25.
            timerBar.fillAmount = timeLeft / maxTime;
        }

        else
        {
            if (PauseMenu.GameIsPaused == true)
            {
                paused.Pause();
            }
            else
            {
                timesUpText.SetActive(true);
                Background.SetActive(true);
                Time.timeScale = 0;
            }
        }
    }
}
