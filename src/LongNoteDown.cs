/*
 * Lets the player hold J on a note tagged LongNote inside this trigger to wear it down. A press
 * while armed starts a coroutine that every 0.1 seconds shifts the note right and narrows it.
 * Releasing J ends the loop at its next check, and a note narrowed below 0.1 is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LongNoteDown : MonoBehaviour
{
    public KeyCode key;
    private bool active;
    GameObject longNote;
    public AudioClip clickSoundEffect;
    public AudioSource playSound;
    private bool keyHeld = false;
    public float movementAmount = 0.207f;

    void Update()
    {
        if (active || Input.GetKeyUp(KeyCode.J))
        {

            if (Input.GetKeyDown(KeyCode.J) && active)
            {
                playSound.Play();
                keyHeld = true;
                // A press again stops the earlier coroutine, so only one shrinks the note.
                StopAllCoroutines();
                StartCoroutine(ReduceLongNoteSize());
                
            }
            else if (Input.GetKeyUp(KeyCode.J))
            {
                // Release is noticed also after the note has left the trigger.
                keyHeld = false;
                
            }

        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "LongNote")
        {
            longNote = col.gameObject;
            active = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject == longNote)
        {
            active = false;
        }
    }

    IEnumerator ReduceLongNoteSize()
    {
        while (keyHeld && longNote.transform.localScale.x > 0.1f)
        {
            longNote.transform.position += new Vector3(movementAmount, 0f, 0f);
            // Width drops by twice movementAmount per step. With 0.207, a note of width 2 goes to
            // 1.586, 1.172, 0.758, 0.344, then below zero, so it is destroyed after five steps.
            longNote.transform.localScale += new Vector3(-movementAmount * 2, 0f, 0f);
            yield return new WaitForSeconds(0.1f);
        }
        if (longNote.transform.localScale.x < 0.1f)
        {
            Destroy(longNote);
        }
    }
}
