/*
 * Recomputes the shared Grade string from the score every frame, and activates the end object when
 * anything enters this trigger.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class End : MonoBehaviour
{   
    public GameObject end;
    public static string Grade;   


    public void Update()
    {
        // Each bound belongs to the grade below it, so exactly 6000 is F.
        if (GlobalScore.score <= 6000)
        {
            Grade = "Grade: \nF";
        }
           
        // The checks run in rising order and each later match overwrites the one before. A score
        // of 9000 passes the 6000 and 8000 tests and ends as D.
        if (GlobalScore.score > 6000)
        {
            Grade = "Grade: \nE";
        }
        if (GlobalScore.score > 8000)
        {
            Grade = "Grade: \nD";
        }
        if (GlobalScore.score > 10000)
        {
            Grade = "Grade: \nC";
        }
        if (GlobalScore.score > 13000)
        {
            Grade = "Grade: \nB";
        }
        if (GlobalScore.score > 15000)
        {
            Grade = "Grade: \nA";
        }
    }   
    void OnTriggerEnter2D(Collider2D collision)
    {
        end.SetActive(true);
    }
}
