/*
 * Resets every shared score counter when the scene starts, then reads the saved character number
 * and activates the matching character object and its animator. Only characters 1 and 2 are
 * handled; any other number, or a missing save system, leaves both inactive.
 */
using UnityEngine;

public class LoadCharacter : MonoBehaviour
{
    public GameObject Character1;
    public GameObject Character2;
    public Animator Animator1;
    public Animator Animator2;

    SaveSystem saveSystem;

    void Start()
    {
        // The statics outlive scene reloads, so they are cleared here.
        GlobalScore.combo = 0;
        GlobalScore.Combo = 0;
        GlobalScore.multiplier = 1;
        GlobalScore.score = 0;
        GlobalScore.Hit = 0;
        GlobalScore.Perfect = 0;
        GlobalScore.GoodHit = 0;
        GlobalScore.Miss = 0;
        // The counters are cleared before the save lookup, so they reset even when no save system
        // exists.
        saveSystem = FindObjectOfType<SaveSystem>();

        if (saveSystem != null)
        {
            // Load the data from current slot when the scene starts
            saveSystem.LoadData();
            int characterNumber = saveSystem.GetCharacterData();

            if (characterNumber == 1)
            {
                Character1.SetActive(true);
                Animator1.enabled = true;
                
            }
            if (characterNumber == 2)
            {
                Character2.SetActive(true);
                Animator2.enabled = true;
            }
        }
        else
        {
            Debug.LogError("Save system not found");
        }
    }
}
