/*
 * Picks a dream scene from the shared score when a 2D collider enters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DreamTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(Score.points);
        // The checks overlap. Points 0 matches only the first, -60 the first two and 60 the last
        // two, and each matching check issues its own LoadScene call in order.
        if(Score.points <= 0)
        {   
            Debug.Log("firstHit");
            SceneManager.LoadScene("DreamLvlBad");
        }
        if(Score.points <= -50)
        {   
            Debug.Log("2tHit");
             SceneManager.LoadScene("NightmareLibrary");
        }
        if(Score.points >= 1)
        {   
            Debug.Log("3tHit");
            SceneManager.LoadScene("DreamLvl");
        }
         if(Score.points >= 50)
        {   
            Debug.Log("4tHit");
            SceneManager.LoadScene("DreamLibrary");
        }
    }
}
