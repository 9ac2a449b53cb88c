using TMPro;
using UnityEngine;

/// <summary>
/// Per-object round timer that scores this object while it is tagged Runner.
/// </summary>
public class Scoring : MonoBehaviour
{
    public int PlayerScore;
    public TextMeshProUGUI p1Scoretext;

    public float runnerTimer = 120;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        runnerTimer -= Time.deltaTime;

        if (runnerTimer <= 0 && gameObject.tag == "Runner")
        {
            addScore();
            timerReset();
        } 
        else if (runnerTimer <= 0)
        {
            timerReset();
        }

        p1Scoretext.text = PlayerScore.ToString();
    }
    public void addScore()
    {
        PlayerScore++;
    }


    public void timerReset() 
    {
        runnerTimer = 120;
    }
}
