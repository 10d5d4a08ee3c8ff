using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same as LongNoteDown but on F. The loop here runs down to -0.1, so the scale can go negative.
/// </summary>
public class LongNoteUp : MonoBehaviour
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
        if (active)
        {

            // Repeated F presses start coroutines that overlap, each shrinking the same note.
            if (Input.GetKeyDown(KeyCode.F) && active)
            {
                playSound.Play();
                keyHeld = true;
                StartCoroutine(ReduceLongNoteSize());
                
            }
            else if (Input.GetKeyUp(KeyCode.F))
            {
                // Release is only read while active, so keyHeld can stay true after leaving the
                // trigger.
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

        active = false;
    }

    IEnumerator ReduceLongNoteSize()
    {
        Vector3 initialScale = longNote.transform.localScale;
        // Scale keeps shrinking into negative values until it drops to -0.1 or below. From 0.3,
        // steps of 0.414 give -0.114 and then the loop stops.
        while (keyHeld && longNote.transform.localScale.x > -0.1f)
        {
            longNote.transform.position += new Vector3(movementAmount, 0f, 0f);
            longNote.transform.localScale += new Vector3(-movementAmount * 2, 0f, 0f);
            yield return new WaitForSeconds(0.1f);
        }
        // Once the loop ends with the key still held, the scale is below -0.1, so this always
        // destroys the note.
        if (longNote.transform.localScale.x < 0.1f)
        {
            Destroy(longNote);
        }
    }
}
