/*
 * End-of-song results screen that pauses itself in Awake. Each frame it copies the counters from
 * GlobalScore and the grade from End into its labels. Its buttons resume, go to song select or
 * replay the current scene. The last two reset timeScale first, because it is a global setting and
 * would stay 0 in the next scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndPause : MonoBehaviour
{
    public GameObject pauseMenu;

     public TextMeshProUGUI Hit;
     public TextMeshProUGUI Miss;
     public TextMeshProUGUI GoodHit;
     public TextMeshProUGUI Perfect;
     public TextMeshProUGUI Combo;

    public TextMeshProUGUI Score;

    public TextMeshProUGUI Grade;

    public AudioSource audio;

    /// <summary>
    /// Static, so other scripts can read the pause state without a reference.
    /// </summary>
    public static bool isPaused;

    private void Awake()
    {
        PauseGame();
    }
    private void Update()
    {

        Hit.text = "Hits: " + GlobalScore.Hit;
        Miss.text = "Misses: " + GlobalScore.Miss ;
        GoodHit.text = "Good Hits: " + GlobalScore.GoodHit ;
        Perfect.text = "Perfect Hits: " + GlobalScore.Perfect;
        Combo.text = "Combos: " + GlobalScore.Combo;
        Score.text = "Score: " + GlobalScore.score;
        Grade.text = End.Grade;
    }

    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        // Disabling the audio component stops the song while paused.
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
        Time.timeScale = 1f;
        SceneManager.LoadScene("SongSelect");
    }

    public void restart()
    {
        Time.timeScale = 1f;
       isPaused = false;
        // Reloads by build index, so the current scene restarts whatever its name.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

   

}
