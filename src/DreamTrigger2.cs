/*
 * Chooses between two Inspector-set scenes by the shared score when a 2D collider enters the
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DreamTrigger2 : MonoBehaviour
{
     [SerializeField]

     private string _targetSceneName;

      [SerializeField]

     private string _targetSceneName2;


   private void OnTriggerEnter2D(Collider2D collision)
    {
        // Logged before the choice, so the log shows the value that decided the scene.
        Debug.Log(Score.points);
        // Below 50 loads the second scene, 50 and above the first.
        if(Score.points < 50)
        {   
            SceneManager.LoadScene(_targetSceneName2);
        }
        if(Score.points >= 50)
        {   
            SceneManager.LoadScene(_targetSceneName);
        }
    }
}
