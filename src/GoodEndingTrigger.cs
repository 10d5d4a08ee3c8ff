/*
 * Loads the good ending scene as soon as any 2D collider enters this trigger.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GoodEndingTrigger : MonoBehaviour
{
     private Rigidbody2D rb;

    private void OnTriggerEnter2D(Collider2D collision)
    { 
            SceneManager.LoadScene("GoodEnd");
    }
}
