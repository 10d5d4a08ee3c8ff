using UnityEngine;

/// <summary>
/// The inventory on the scene object named "Menu": fills the slots with picked-up items and uses
/// them.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public itemSlot[] itemSlot;

    public ItemObject[] itemObject;

    /// <summary>
    /// Puts the item into the first slot that is not full; with every slot full it is lost.
    /// </summary>
    public void AddItem(string itemName, Sprite itemSprite, string itemDescription, int itemID)
    {
        for (int i = 0; i < itemSlot.Length; i++)
        {
            if (!itemSlot[i].isFull)
            {
                itemSlot[i].AddItem(itemName, itemSprite, itemDescription, itemID);
                return;
            }
        }
    }

    public void DeselectAllSlots()
    {
        for (int i = 0; i < itemSlot.Length; i++)
        {
            itemSlot[i].selectedShader.SetActive(false);
            itemSlot[i].thisItemSelected = false;
        }
    }

    /// <summary>
    /// Uses every ItemObject whose itemNameObject matches the name.
    /// </summary>
    public void UseItem(string itemName)
    {
        for (int i = 0; i < itemObject.Length; i++)
        {
            if (itemObject[i].itemNameObject == itemName)
            {
                itemObject[i].UseItem();
            }
        }
    }
}
