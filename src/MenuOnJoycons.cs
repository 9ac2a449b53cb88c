/*
 * Drives a controller pause menu. The Options button shows or hides resumeCanvas. While it is
 * shown, the vertical D-pad moves buttonIndex through 0 to 2 and highlights the matching overlay,
 * and Submit acts on the selected entry. isDpadDown and isDpadUp make a held D-pad move only one
 * step until the axis returns to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuOnJoycons : MonoBehaviour
{
    [SerializeField]
    GameObject resumeCanvas;

    [SerializeField]
    GameObject PauseBackground;

    [SerializeField]
    PauseMenu pauseMenu;

    /// <summary>
    /// A value of -1 means nothing is selected: the first down press selects 0, and the first up
    /// press goes to -2, which wraps to 2.
    /// </summary>
    [SerializeField]
    private int buttonIndex;

    public bool isDpadDown;
    public bool isDpadUp;

    [SerializeField]
    private GameObject[] overlays;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // StartButton runs first, so a canvas opened this frame is handled by the block below in
        // the same frame, which shows the background again.
        StartButton();

        if (resumeCanvas.activeInHierarchy) 
        {
            DPadYAsButtons();
            ActionOnButtonPress();

            PauseBackground.SetActive(resumeCanvas.activeInHierarchy);

        }
    }

    private void StartButton()
    {   
        if (Input.GetButtonDown("Options")) 
        {
            resumeCanvas.SetActive(!resumeCanvas.activeInHierarchy);
            if (!resumeCanvas.activeInHierarchy) 
            {
                ResetResumeCanvas();
            }
            PauseBackground.SetActive(false);
        }
    }

    private void ResetResumeCanvas()
    {
        foreach (GameObject overlay in overlays) 
        {
            overlay.SetActive(false);
            // The index reset sits inside the loop, so it happens only when overlays has at least
            // one entry.
            buttonIndex = -1;
        }
    }

    private void DPadYAsButtons() 
    {
        // Exact comparison means only a fully pressed D-pad counts as a step.
        if (Input.GetAxis("DPadY") == -1 && !isDpadDown) 
        {
            buttonIndex++;
            isDpadDown = true;
            if (buttonIndex > 2)
            { buttonIndex = 0; }
            
            Overlay();
        }
        else if (Input.GetAxis("DPadY") == 1 && !isDpadUp)
        {
            buttonIndex--;
            isDpadUp = true;
            if (buttonIndex < 0)
            { buttonIndex = 2; }
            
            Overlay();
        }
        else if (Input.GetAxis("DPadY") == 0)
        {
            ResetDPadValues();
        }
    }

    private void ResetDPadValues() 
    {
        isDpadDown = false; 
        isDpadUp = false;
    }

    private void Overlay() 
    {
        foreach (GameObject overlay in overlays)
        {
            overlay.SetActive(false);
        }
        // The index can reach 2, so overlays needs at least three entries.
        overlays[buttonIndex].SetActive(true);
    }

    private void ActionOnButtonPress() 
    {
        if (Input.GetButtonDown("Submit") ) 
        {
            // Entry 0 hides the menu and resumes through PauseMenu, entry 1 only logs a message,
            // entry 2 loads the scene at build index 0, and -1 does nothing.
            switch (buttonIndex) 
            {
                case 0:
                    resumeCanvas.SetActive(false);
                    ResetResumeCanvas();
                    pauseMenu.Resume();
                    break;
                case 1:
                    print("Options!");
                    break;
                case 2:
                    SceneManager.LoadScene(0);
                    break;
                default:
                    break;
            }
        }
    }
}
