/*
 * Scores single notes in the F lane the same way the J lane does: a note tagged note inside this
 * trigger arms the lane, and an F press scores it. A hit adds to the score, fever and both combo
 * counters, and plays the sound and the saved character's animation. It then picks a grade from
 * the note's x offset to the hit marker, spawns that effect and destroys the note.
 */
using UnityEngine;

public class NotePressUp : MonoBehaviour
{
    public FeverBar feverBar;
    public KeyCode key;
    private bool active;
    GameObject note;
    private Rigidbody2D rb;
    public AudioClip clickSoundEffect;
    public AudioSource playSound;
    public bool createMode = false;
    public Animator animator;
    public Animator animator2;
    public GameObject hitEffect;
    public GameObject goodEffect;
    public GameObject perfectEffect;
    private SaveSystem saveSystem;
    public GameObject hit;
    private int characterData;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        saveSystem = FindObjectOfType<SaveSystem>();

        if (saveSystem != null)
        {
            // Load the data from the current slot when the scene starts
            saveSystem.LoadData();
            characterData = saveSystem.GetCharacterData();
            
        }
        else
        {
            Debug.LogError("Save system not found");
        }
    }

    void Update()
    {
        if (active && (Input.GetKeyDown(KeyCode.F)))
        {
            
            // The two character checks exclude each other; with character data 0, as left when no
            // save system is found, no animation plays.
            if (characterData == 1)
            {
                animator.SetTrigger("HitTrigger");
            }
            if (characterData == 2)
            {
                animator2.SetTrigger("HitTrigger");
            }

            playSound.Play();
            // Score rises by 100 times the multiplier as it stands before this hit, so at 2.1 a
            // hit adds 210.
            GlobalScore.score = GlobalScore.score + (100 * GlobalScore.multiplier);
            // Combo (capital C) counts every hit in each lane.
            GlobalScore.Combo = GlobalScore.Combo + 1;
            feverBar.UpdateFever(5f);

            // Grades by distance from the hit marker's x: beyond 0.30 is the lowest grade, beyond
            // 0.20 is Good, and anything closer is Perfect. With the marker at 1, a note at 1.25
            // is Good and one at 1.15 is Perfect.
            if(note.transform.position.x > (hit.transform.position.x + 0.30f) || note.transform.position.x < (hit.transform.position.x - 0.30f)){

                Instantiate(hitEffect, transform.position, hitEffect.transform.rotation);
                Destroy(note);
                Debug.Log("hit");
                Debug.Log(note.transform.position.x);
                // Lowercase combo is the streak that MissPoints resets to 0; Combo, raised above,
                // is not reset by a miss.
                GlobalScore.combo = GlobalScore.combo + 1;
                GlobalScore.Hit = GlobalScore.Hit + 1;
                // The bound is checked before adding, so from 1.9 a Perfect lifts the multiplier
                // to 2.15, and later hits add nothing until a miss lowers it.
                if(GlobalScore.multiplier >= 1 && GlobalScore.multiplier <= 2)
                {
                    GlobalScore.multiplier = GlobalScore.multiplier + 0.05f;
                }
            }
            else if ((note.transform.position.x > (hit.transform.position.x + 0.20f) || note.transform.position.x < (hit.transform.position.x - 0.20f)) )
            {
                Instantiate(goodEffect, transform.position, goodEffect.transform.rotation);
                Destroy(note);
                Debug.Log("Good");
                Debug.Log(note.transform.position.x);
                GlobalScore.combo = GlobalScore.combo + 1;
                GlobalScore.GoodHit = GlobalScore.GoodHit + 1;
                if (GlobalScore.multiplier >= 1 && GlobalScore.multiplier <= 2)
                {
                    GlobalScore.multiplier = GlobalScore.multiplier + 0.1f;
                }

            }

            else
            {
                Instantiate(perfectEffect, transform.position, perfectEffect.transform.rotation);
                Destroy(note);
                Debug.Log("Perfect");
                GlobalScore.combo = GlobalScore.combo + 1;
                GlobalScore.Perfect = GlobalScore.Perfect + 1;
                if (GlobalScore.multiplier >= 1 && GlobalScore.multiplier <= 2)
                {
                    GlobalScore.multiplier = GlobalScore.multiplier + 0.25f;
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "note")
        {
            note = col.gameObject;
            active = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Only the note the lane holds disarms it on exit, so a newer note inside can still be hit.
        if (col.gameObject == note)
        {
            active = false;
        }
    }
}
