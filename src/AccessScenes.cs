/*
 * Switches scenes or quits, and sets the time scale back to 1 so a scene loaded after a pause runs
 * at normal speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AccessScenes : MonoBehaviour
{
    public void StartMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }
    
    public void Game()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("GameScene");
    }

    public void QuitGame()
    {
        // Application.Quit does not end this method, so the reset below still runs.
        Application.Quit();
        Time.timeScale = 1;
    }

    public void Replay()
    {
        SceneManager.LoadScene("GameScene");
        Time.timeScale = 1;
    }

    public void GoToMenu()
    {
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1;
    }
}
