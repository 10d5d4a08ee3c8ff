/*
 * Plays a conversation line by line. StartDialogue loads the sentences into a queue, and
 * DisplayNextSentence takes one and types it out letter by letter. The typing coroutine calls
 * DisplayNextSentence again after a one-second hold, so lines advance on their own. When the queue
 * is empty, the panel is hidden, the level trigger is enabled and GlobalVar.isPlaying is cleared,
 * so a DialogueTrigger can start another talk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueManager : MonoBehaviour
{
    public float textSpeed;
    public TMP_Text nameText;
    public TMP_Text dialogueText;

    public GameObject EnableDialogue;

    public GameObject LevelTrigger;

    public Queue<string> sentences;

    public AudioSource DialogueSfx;

    public DialogueTrigger trigger;


    void Start()
    {
       

        // The queue is created here, so StartDialogue must not run before Start.
        sentences = new Queue<string>();

        trigger = FindFirstObjectByType<DialogueTrigger>();

    }

    public void StartDialogue (Dialogue dialogue)
    {
        Debug.Log("Start" + dialogue.name);

          nameText.text = dialogue.name;

          sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
        
        
    }


    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
            GlobalVar.isPlaying = false;

            return;
        }

        string sentence = sentences.Dequeue();

        // Stops a line still being typed, so two typing coroutines never write the text at once.
        StopAllCoroutines();

        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = "";
        DialogueSfx.Play();
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            // Each letter waits textSpeed seconds; a 20-letter line at 0.05 takes about one second
            // before the one-second hold.
            yield return new WaitForSeconds(textSpeed);
        }

        yield return new WaitForSeconds(1);

        DialogueSfx.Pause();

        DisplayNextSentence();
       
    }

    void EndDialogue()
    {
        EnableDialogue.SetActive(false);

        LevelTrigger.SetActive(true);
    }

}
