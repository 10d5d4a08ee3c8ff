/*
 * Pauses the game as soon as this component wakes, which happens when its object first becomes
 * active: it freezes time and disables the audio source. Public methods resume play, reload the
 * current scene or load the song select scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Death : MonoBehaviour
{
    public GameObject pauseMenu;
    public TextMeshProUGUI Ded;
    public AudioSource audio;

    public static bool isPaused = false;

    void Awake()
    {
        PauseGame();   
        
    }
    void Update()
    {


    }

    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        audio.enabled = false;
        isPaused = true;
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }

    public void GoToMainMenu()
    {
        // Time.timeScale carries over across scene loads, so it is reset to 1 here or the next
        // scene would start frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene("SongSelect");
    }



    public void restart()
    {

        // Resume the game (optional)
        Time.timeScale = 1.0f; // Resets time scale to normal

        isPaused = false;

        // Restart the scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }
}
