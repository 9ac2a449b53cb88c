/*
 * Pauses and resumes a match from Escape or the Options button, with a sound each time. Pause sets
 * the shared static flag, starts the "Paused" animation, shows the pause panels and turns off both
 * players and the timer. A coroutine then freezes time one second later so the animation can play
 * first. Resume undoes all of this and stops that coroutine so a freeze that is still waiting
 * never takes effect.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public AudioClip triggerSound;
    public AudioSource musicSource;

    /// <summary>
    /// Being static, the flag is shared by every instance and can be read without a reference.
    /// </summary>
    public static bool GameIsPaused = false;
    public GameObject PausePanel;
    public GameObject PauseBackground;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Timer;

    public Animator pausemenuAnimator;

    // Start is called before the first frame update
    void Start()
    {
        musicSource = GetComponent<AudioSource>();
        // The static flag outlives a quit from the pause, so each match starts unpaused here.
        GameIsPaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
                musicSource.PlayOneShot(triggerSound);
            }
            else
            {
                Pause();
                musicSource.PlayOneShot(triggerSound);
            }
        }
        if (Input.GetButtonDown("Options"))
        {
            if (GameIsPaused)
            {
                Resume();
                musicSource.PlayOneShot(triggerSound);
            }
            else
            {
                Pause();
                musicSource.PlayOneShot(triggerSound);
            }
        }
    }

    public void Resume()
    {
        GameIsPaused = false;
        Time.timeScale = 1f;
        pausemenuAnimator.SetBool("Paused",false);
        // Without this, resuming within a second of pausing would let WaitForAnimationtoStop set
        // timeScale to 0 after the resume.
        StopAllCoroutines();

        PausePanel.SetActive(false);
        PauseBackground.SetActive(false);
        Player1.SetActive(true);
        Player2.SetActive(true);
        Timer.SetActive(true);

    }

    public void Pause()
    {
        GameIsPaused = true;
        pausemenuAnimator.SetBool("Paused",true);
        // The coroutine is started by its name, and StopAllCoroutines in Resume can still cancel
        // it.
        StartCoroutine("WaitForAnimationtoStop");
        PausePanel.SetActive(true);
        PauseBackground.SetActive(true);
        Player1.SetActive(false);
        Player2.SetActive(false);
        Timer.SetActive(false);
    }

    IEnumerator WaitForAnimationtoStop()
    {
        // WaitForSeconds counts scaled time, and timeScale is still 1 here, so the wait is one
        // second.
        yield return new WaitForSeconds(1f);
        print("This came first");
        Time.timeScale = 0f;
    }

    public void QuitGame()
    {
        SceneManager.LoadScene("MainMenu");
        // The scene change takes effect after this frame, so this reset still runs.
        Time.timeScale = 1;
    }
}
