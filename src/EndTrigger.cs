/*
 * Loads one of two Inspector-set end scenes from the shared score when a 2D collider enters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class EndTrigger : MonoBehaviour
{
     [SerializeField]

     private string _targetSceneName;

      [SerializeField]

     private string _targetSceneName2;


   private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(Score.points);
        // Scores from -50 to 50 inclusive request no load, so entering with 50 does nothing.
        if(Score.points < -50)
        {   
            SceneManager.LoadScene(_targetSceneName2);
        }
        if(Score.points > 50)
        {   
            SceneManager.LoadScene(_targetSceneName);
        }
    }
}
