/*
 * One inventory slot in the pause menu. AddItem fills it with an item's data. The slot is selected
 * by a left click, or every frame when its itemID equals the swipe_menu's current page. Selecting
 * asks PauseMenu to deselect all slots, lights this slot's shader and shows its name, description
 * and sprite. A click on a slot already selected asks PauseMenu to use the item, then selects it
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class itemSlot : MonoBehaviour, IPointerClickHandler
{
   public string itemName;

  
    
    public int itemID;

     public Sprite itemSprite; 
     public GameObject selectedShader; 
    public bool thisItemSelected;

    public bool isFull;

    public string itemDescription; 

    private PauseMenu pauseMenu;

    private swipe_menu swipe;

     [SerializeField]
    private Image itemImage;

    public Sprite EmptySprite; // Empty item sprite

    public Image itemDescriptionImage; // Item description

    public TMP_Text NameText;

    public TMP_Text ItemText;
    
    public void Start()
    {
         pauseMenu = GameObject.Find("Menu").GetComponent<PauseMenu>();
         swipe = GameObject.Find("DreamItemSlots").GetComponent<swipe_menu>();
         // Every slot resets the swipe menu to page 0 when it starts.
         swipe.currentPage = 0;
       
    }
    public void AddItem(string itemName,Sprite itemSprite, string itemDescription, int itemID)
    {
        this.itemName = itemName;
        this.itemSprite = itemSprite;
        this.itemDescription = itemDescription;
        this.itemID = itemID;
        isFull = true;
        this.itemImage.sprite = itemSprite;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
         if(eventData.button == PointerEventData.InputButton.Left)
        {
            OnLeftClick();
        }
    }

    /// <summary>
    /// Runs every frame from Update: with currentPage 2, only the slot whose itemID is 2 selects
    /// itself, and it repeats this each frame it matches.
    /// </summary>
    public void SelectedItem()

    {  if (itemID == swipe.currentPage)
        {
            pauseMenu.DeselectAllSlots();
            selectedShader.SetActive(true);
            thisItemSelected = true;

            ItemText.text = itemDescription;
            NameText.text = itemName;
            itemImage.sprite = itemSprite;

            // Falls back to EmptySprite so a slot with no sprite still shows an image.
            if(itemImage.sprite == null)
            {
            itemImage.sprite = EmptySprite;
            }    Debug.Log("Item ID in le selected item: " + itemID.ToString());
             Debug.Log("itemCurrent page:  " + swipe.currentPage.ToString());
        }
    
    }

    public void Update()
    {
         SelectedItem();
    }
  

    public void OnLeftClick()
    {
        // A slot selected by the page check counts as selected here too, so clicking it uses the
        // item at once.
        if (thisItemSelected) 
        { 
            pauseMenu.UseItem(itemName);
           
        }
        pauseMenu.DeselectAllSlots();
        selectedShader.SetActive(true);
        thisItemSelected = true;
           
        ItemText.text = itemDescription;
        NameText.text = itemName;
        itemImage.sprite = itemSprite;

         if(itemImage.sprite == null)
        {
        itemImage.sprite = EmptySprite;
        }
        
    }

}
