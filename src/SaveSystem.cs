using UnityEngine;

/// <summary>
/// Reads the character stored for the current save slot; a slot with nothing stored gives 0.
/// </summary>
public class SaveSystem : MonoBehaviour
{
    public int currentSlot;
    private int characterData;

    /// <summary>
    /// Each slot keeps its character number under its own PlayerPrefs key, "Character" + slot.
    /// </summary>
    public void LoadData()
    {
        characterData = PlayerPrefs.GetInt("Character" + currentSlot);
    }

    public int GetCharacterData()
    {
        return characterData;
    }
}
