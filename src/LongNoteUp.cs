using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same as LongNoteDown but on F.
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
        if (active || Input.GetKeyUp(KeyCode.F))
        {

            if (Input.GetKeyDown(KeyCode.F) && active)
            {
                playSound.Play();
                keyHeld = true;
                // A press again stops the earlier coroutine, so only one shrinks the note.
                StopAllCoroutines();
                StartCoroutine(ReduceLongNoteSize());
                
            }
            else if (Input.GetKeyUp(KeyCode.F))
            {
                // Release is read also after the note has left the trigger.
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
        // Shrinks while the key is held until the width drops under 0.1, as LongNoteDown does.
        while (keyHeld && longNote.transform.localScale.x > 0.1f)
        {
            longNote.transform.position += new Vector3(movementAmount, 0f, 0f);
            longNote.transform.localScale += new Vector3(-movementAmount * 2, 0f, 0f);
            yield return new WaitForSeconds(0.1f);
        }
        // A release before the width drops under 0.1 leaves the note partly shrunk.
        if (longNote.transform.localScale.x < 0.1f)
        {
            Destroy(longNote);
        }
    }
}
