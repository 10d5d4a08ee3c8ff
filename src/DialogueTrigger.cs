/*
 * Starts this object's dialogue when the player stands in its 3D trigger and presses Interact,
 * while no other dialogue runs. It sets GlobalVar.isPlaying, which DialogueManager clears when its
 * queue empties, hands the manager its own audio source and hides the trigger object.
 */
using UnityEngine;


public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    public GameObject EnableDialouge;

    public GameObject EnableTrigger;
    bool entered;

    public AudioSource DialogueSfx;

    public GameObject LevelTrigger;


    public DialogueManager manager;

    void Start()
    {manager = GameObject.Find("DialogueManager").GetComponent<DialogueManager>();
        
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
        // All three must hold: the player is inside, no dialogue is active and the button was
        // pressed this frame.
        if(entered && !GlobalVar.isPlaying && Input.GetButtonDown("Interact"))
        {
            GlobalVar.isPlaying = true;
            EnableDialouge.SetActive(true);
            manager.DialogueSfx = DialogueSfx;
            manager.StartDialogue(dialogue);
            EnableTrigger.SetActive(false);
            
            
        }
    }

    /// <summary>
    /// Starts the dialogue directly, without checking or setting GlobalVar.isPlaying.
    /// </summary>
    public void TriggerDialouge()
    {
        manager.StartDialogue(dialogue);

    }



    
}
