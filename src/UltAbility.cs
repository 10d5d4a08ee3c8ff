/*
 * Fires the saved character's ultimate on Space when the fever bar is full: character 1 gains 1000
 * score and character 2 refills health. Either way fever drains back to 0; other character numbers
 * do nothing and the fever is kept.
 */
using UnityEngine;
using TMPro;

public class UltAbility : MonoBehaviour
{
    public HealthBar healthBar;
    public FeverBar feverBar;
    private SaveSystem saveSystem;
    private int characterData;
    private float currentFever;

    void Start()
    {
        saveSystem = FindObjectOfType<SaveSystem>();

        if (saveSystem != null)
        {
            // Load the data from current slot when the scene starts
            saveSystem.LoadData();
            characterData = saveSystem.GetCharacterData();

        }
        else
        {
            Debug.LogError("Save system not found");
        }
    }

    void Update()
    {
        
        currentFever = feverBar.GetFeverData();
        Debug.Log("FEVER" + currentFever);
        // Fever is clamped to 100, so exact equality is reached after twenty hits of 5.
        if (currentFever == 100f)
        {
            Debug.Log(currentFever);
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (characterData == 1)
                {
                    GlobalScore.score = GlobalScore.score + 1000f;
                    feverBar.UpdateFever(-100);
                }

                if (characterData == 2)
                {
                    // Health is clamped, so this fills it to 100 from any level.
                    healthBar.UpdateHealth(100f);
                    feverBar.UpdateFever(-100);
                }
            }
        }
        


    }
}
