/*
 * Menu button target that hides the main menu, shows a loading screen and loads the named scene in
 * the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{

 [SerializeField]
    private GameObject loadingScreen;

    [SerializeField]
    private GameObject mainMenu;

    public void LoadLevelButton(string levelLoad)
    {
        mainMenu.SetActive(false); 
        loadingScreen.SetActive(true); 
        StartCoroutine(LoadLevelAsync(levelLoad)); 
    }

    IEnumerator LoadLevelAsync(string levelLoad)
    {
        AsyncOperation loadOperation = SceneManager.LoadSceneAsync(levelLoad);
        while (!loadOperation.isDone)
        {
            // Unity reports loading progress only up to 0.9, so dividing by 0.9 maps it to 0 to 1;
            // 0.45 logs 0.5.
            Debug.Log(Mathf.Clamp01(loadOperation.progress / 0.9f));
            yield return null; 
        }
        
    }

    
}
