/*
 * Runs the match score. runnerTimer counts down from 120 seconds, and when it reaches 0 the
 * current Runner gets a point and the timer restarts. Other scripts call changeTags, the score
 * methods and timerReset when a tag happens. The first score of 5 calls Playerwin, which shows the
 * game over screen and turns this component off. Each frame it also writes both scores to text and
 * shows the remaining time as the timer bar fill.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TaggingAndScoringManager : MonoBehaviour
{
    public GameObject musicSource;
    public AudioClip triggerSound;
    public AudioSource BackgroundSound;

    public GameObject player1;
    public GameObject player2;

    [SerializeField]
    private int pOneScore;
    [SerializeField]
    private int pTwoScore;

    public float runnerTimer = 120;
    public Image timerBar;

    public TextMeshProUGUI winnerTxt;
    public GameObject gameOverScreen;

    //Text
    public TextMeshProUGUI uiP1Score;
    public TextMeshProUGUI uiP2Score;


    // Start is called before the first frame update
    void Start()
    {
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
        // Both are taken from this object in Start and replace any value set in the inspector.
        timerBar = GetComponent<Image>();
        BackgroundSound = GetComponent<AudioSource>();
        
    }


    void Update()
    {

        // Scaled frame time, so the countdown stands still while the pause holds timeScale at 0.
        runnerTimer -= Time.deltaTime;

        // If both players were Runner, only player one would score, because of the else-if.
        if (runnerTimer <= 0 && player1.tag == "Runner")
        {
            playerOneScore();
            timerReset();
        }
        else if (runnerTimer <= 0 && player2.tag == "Runner")
        {
            playerTwoScore();
            timerReset();
        }


        // Checked every frame until a win turns this manager off.
        if (pOneScore >= 5 || pTwoScore >= 5)
        {
            Playerwin();
        }
        //ui texs
        uiP1Score.text = pOneScore.ToString();
        uiP2Score.text = pTwoScore.ToString();

        //TimerBar
        timerBar.fillAmount = runnerTimer / 120f;
    }

    /// <summary>
    /// Each player flips between Runner and Chaser, and any other tag stays as it is.
    /// </summary>
    public void changeTags()
    {
        if (player1.tag == "Runner")
        {
            player1.tag = "Chaser";
        }
        else if (player1.tag == "Chaser")
        {
            player1.tag = "Runner";
        }
        if (player2.tag == "Runner")
        {
            player2.tag = "Chaser";
        }
        else if (player2.tag == "Chaser")
        {
            player2.tag = "Runner";
        }
    }

    public void playerOneScore()
    {
        pOneScore++;
    }
    public void playerTwoScore()
    {
        pTwoScore++; 
    }


    public void timerReset()
    {
        runnerTimer = 120;
    }

    public void Playerwin()
    {
        musicSource.SetActive(false);
        // Equal scores, such as 5 and 5, match neither branch, so only the music object is turned
        // off and the check repeats next frame.
        if (pOneScore > pTwoScore)
        {
            gameOverScreen.SetActive(true);
            BackgroundSound.PlayOneShot(triggerSound);
            winnerTxt.text = "1";
            // Turning the component off stops Update, so the timer, bar and score text freeze.
            enabled = false;
            return;
        }
        else if (pTwoScore > pOneScore)
        {
            gameOverScreen.SetActive(true);
            BackgroundSound.PlayOneShot(triggerSound);
            winnerTxt.text = "2";
            enabled = false;
            return;
        }
    }
}
