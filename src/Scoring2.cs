using TMPro;
using UnityEngine;

/// <summary>
/// Same timer and scoring as Scoring, writing to the second player's label.
/// </summary>
public class Scoring2 : MonoBehaviour
{
    public int PlayerScore;
    public TextMeshProUGUI p2Scoretext;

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
        else if(runnerTimer <= 0)
        {
            timerReset();
        }

        p2Scoretext.text = PlayerScore.ToString();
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
