/*
 * Scores single notes in the J lane. A note tagged note entering this trigger arms the lane, and a
 * J press while armed scores it. A hit plays the sound, triggers the saved character's animation,
 * and adds to the score, fever and both combo counters. It then grades timing by the note's x
 * distance from the hit marker, spawns the matching effect and destroys the note. The character
 * number is read from the save system once at wake.
 */
using UnityEngine;

public class NotePressDown : MonoBehaviour
{
    public FeverBar feverBar;
    public KeyCode key;
    private bool active;
    GameObject note;
    private Rigidbody2D rb;
    public AudioClip clickSoundEffect;
    public AudioSource playSound;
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
            // Load the data from current slot when the scene starts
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
        // GetKeyDown fires only on the frame J goes down, so holding J scores nothing further.
        if (active && (Input.GetKeyDown(KeyCode.J)))
        {
            
            if (characterData == 1)
            {
                animator.SetTrigger("HitTrigger");
            }
            if (characterData == 2)
            {
                animator2.SetTrigger("HitTrigger");
            }
            playSound.Play();
            // Each hit is worth 100 times the current multiplier, read before this hit raises it,
            // so at 1.5 it adds 150.
            GlobalScore.score = GlobalScore.score + (100 * GlobalScore.multiplier);
            // Combo (capital C) counts every hit, as in the other lanes.
            GlobalScore.Combo = GlobalScore.Combo + 1;
            // Five fever per hit fills the bar of 100 after twenty hits.
            feverBar.UpdateFever(5f);

            

            // More than 0.30 either side of the hit marker is the lowest grade, more than 0.20 and
            // at most 0.30 is Good, and within 0.20 is Perfect. A note at marker x minus 0.35
            // counts as a plain hit, and one 0.1 away as Perfect.
            if (note.transform.position.x > (hit.transform.position.x + 0.30f) || note.transform.position.x < (hit.transform.position.x - 0.30f))
            {
                Instantiate(hitEffect, transform.position, hitEffect.transform.rotation);
                Destroy(note);
                Debug.Log("hit");
                Debug.Log(note.transform.position.x);
                GlobalScore.combo = GlobalScore.combo + 1;
                GlobalScore.Hit = GlobalScore.Hit + 1;
                // Growth is 0.05, 0.1 or 0.25 by grade and applies only while the multiplier is
                // from 1 to 2, so it can end above 2, at most at 2.25.
                if (GlobalScore.multiplier >= 1 && GlobalScore.multiplier <= 2)
                {
                    GlobalScore.multiplier = GlobalScore.multiplier + 0.05f;
                }
            }
            else if ((note.transform.position.x > (hit.transform.position.x + 0.20f) || note.transform.position.x < (hit.transform.position.x - 0.20f)))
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
    /// <summary>
    /// Only "note" tags arm the lane; only the note it holds disarms it on exit.
    /// </summary>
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
        if (col.gameObject == note)
        {
            active = false;
        }
    }
}
