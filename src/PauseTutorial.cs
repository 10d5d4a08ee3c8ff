/*
 * Runs the tutorial intro. Notes and song start disabled while the panel texts show for one second
 * each, then both are enabled, and 15 seconds later a fourth text appears for 10 seconds. Pause
 * freezes time and disables notes and song; Continue restores time and re-enables them once the
 * intro is over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class PauseTutorial : MonoBehaviour
{
    public GameObject PausePanel;
    public TextMeshProUGUI Text1;
    public TextMeshProUGUI Text2;
    public TextMeshProUGUI Text3;
    public TextMeshProUGUI Text4;
    public GameObject Notes;
    public GameObject TutorialSong;
    private bool pannel = true;

    void Start()
    {
        // Text1 is not changed here, so it shows only if the scene leaves it enabled.
        DisableScripts();
        Text2.enabled = false;
        Text3.enabled = false;
        Text4.enabled = false;
        StartCoroutine(ChangePanelText());
    }
    IEnumerator ChangePanelText()
    {
        // pannel is cleared partway through the first pass, so the loop body runs once.
        while (pannel)
        {
            // WaitForSeconds uses scaled time, so pausing with timeScale at 0 holds the intro
            // where it is.
            yield return new WaitForSeconds(1f);
            Text1.enabled = false;
            Text2.enabled = true;
            yield return new WaitForSeconds(1f);
            Text2.enabled = false;
            Text3.enabled = true;
            yield return new WaitForSeconds(1f);
            Text3.enabled = false;
            pannel = false;
            EnableScripts();
            yield return new WaitForSeconds(15f);
            Text4.enabled = true;
            yield return new WaitForSeconds(10f);
            Text4.enabled = false;
            
        }
    }

    public void Pause()
    {
       PausePanel.SetActive(true);
       Time.timeScale = 0f;
       DisableScripts();
    }

    public void Continue()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1f;
        // During the intro, the coroutine starts the notes and song once the texts have finished.
        if (!pannel)
        {
            EnableScripts();
        }

    }

    public void EnableScripts()
    {
        Notes.SetActive(true);
        TutorialSong.SetActive(true);
    }

    public void DisableScripts()
    {
        Notes.SetActive(false);
        TutorialSong.SetActive(false);
    }
}
