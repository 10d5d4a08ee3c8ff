/*
 * Removes Thing when the player stands in the trigger holding an item named keyCheck and presses
 * Interact. The slots are taken from the PauseMenu on the object named "Menu" at Start.
 */
using UnityEngine;

public class ItemPassCheck : MonoBehaviour
{
    
    public GameObject Thing;

    public ItemObject[] itemObject;

public itemSlot[] itemSlot;

  public string keyCheck;

   private bool entered;

   private PauseMenu pauseMenu;

   public AudioSource audioClip;

void Start() {
        

        pauseMenu = GameObject.Find("Menu").GetComponent<PauseMenu>();

        itemSlot = pauseMenu.itemSlot;

        
        
   }

   public void OnTriggerEnter(Collider other)
   {
    
        if(other.gameObject.tag == "Player" )
        {
        // Sets entered only if some slot's name matches, and only on entry, so a player without
        // the item can stand here and nothing happens.
        for(int i = 0; i < itemSlot.Length; i++) 
                if(itemSlot[i].itemName == keyCheck)
                {
                    entered = true;
                }
        }

   }

   public void OnTriggerExit(Collider other)
   {
        if(other.gameObject.tag == "Player")
        {
            entered = false;
        }
   }

    
    void Update()
    {
        if(entered && Input.GetButtonDown("Interact"))
        {
            audioClip.Play();
            Destroy(Thing);


        }
    }

}
