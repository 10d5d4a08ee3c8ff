using UnityEngine;

/// <summary>
/// Lets item assets be created from the editor's Create menu.
/// </summary>
[CreateAssetMenu]
public class ItemObject : ScriptableObject
{
    public string itemNameObject;

    // Method for using an item
    public void UseItem()
    {
    }
}
