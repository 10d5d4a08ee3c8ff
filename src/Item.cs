/*
 * Pickup the player collects by standing in its 3D trigger and pressing Interact. It plays a sound
 * and passes its name, sprite, description and ID to the PauseMenu on the object named "Menu". It
 * then removes itself and deactivates DisableSomething.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
   [SerializeField]
   private string itemName;

   [SerializeField]
   private Sprite sprite;

   [SerializeField]
   private int itemID;

   [SerializeField]

   public GameObject DisableSomething;

   [TextArea]
   [SerializeField]
   private string itemDescription;

   /// <summary>
   /// True only while a Player-tagged collider is inside the trigger.
   /// </summary>
   private bool entered;

   private PauseMenu pauseMenu;

   public AudioSource audioSource;

   void Start() {
        

        pauseMenu = GameObject.Find("Menu").GetComponent<PauseMenu>();
   }
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("entererarararad");
        if(other.gameObject.CompareTag("Player"))
        {
            Debug.Log("entered");
            entered = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            entered = false;
        }
    }

    void Update()
    {
        if(entered && Input.GetButtonDown("Interact"))
        {
            audioSource.Play();
            pauseMenu.AddItem(itemName, sprite, itemDescription, itemID);
            Destroy(gameObject);
            // Still runs after Destroy, since Unity removes the object at the end of the frame.
            DisableSomething.SetActive(false);
            
            
        }
    }

}
