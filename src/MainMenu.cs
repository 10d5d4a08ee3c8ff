/*
 * Main menu buttons: PlayGame opens the "ThroneRoom" scene and QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("ThroneRoom");
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
