/*
 * Cycles through the listed levels by hotkey: J loads the previous one and K the next, wrapping at
 * both ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public string[] levelNames = { "ForestConvinienceLvl", "Combini", "HouseLvl", "DreamLvl" };

    private void Update()
    {
         
        if (Input.GetKeyDown(KeyCode.J))
        {
            LoadPreviousLevel();
        }
        else if (Input.GetKeyDown(KeyCode.K))
        {
            LoadNextLevel();
        }
        
    }

    private void LoadNextLevel()
    {
        
        // The build index picks from the name list: index 3 gives (3+1)%4 = 0, which is
        // "ForestConvinienceLvl".
        int nextLevelIndex = (SceneManager.GetActiveScene().buildIndex + 1) % levelNames.Length;
        SceneManager.LoadScene(levelNames[nextLevelIndex]);
    }

    private void LoadPreviousLevel()
    {
        
        // Adding the length keeps the value non-negative: index 0 gives (0-1+4)%4 = 3, which is
        // "DreamLvl".
        int prevLevelIndex = (SceneManager.GetActiveScene().buildIndex - 1 + levelNames.Length) % levelNames.Length;
        SceneManager.LoadScene(levelNames[prevLevelIndex]);
    }
}
