/*
 * Scores a double note when J and F are both held while a note tagged DoubleNote is inside this
 * lane's trigger. A hit plays the sound, triggers the saved character's animation, and adds to the
 * score, both combo counters and fever. It then grades timing by the note's x distance from the
 * hit marker, spawns the matching effect and destroys the note. The character number is read from
 * the save system at wake and selects which animator is used.
 */
using UnityEngine;
using TMPro;

public class DoubleNoteDown : MonoBehaviour
{
    public FeverBar feverBar;
    public KeyCode key;
    /// <summary>
    /// Set on entering a tagged note, and cleared once that note scores or exits, so active only
    /// tracks the most recent note.
    /// </summary>
    private bool active;
    GameObject note;
    private Rigidbody2D rb;
    public AudioClip clickSoundEffect;
    public AudioSource playSound;
    public Animator animator;
    public Animator animator2;
    private SaveSystem saveSystem;
    public GameObject hitEffect;
    public GameObject goodEffect;
    public GameObject perfectEffect;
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
        // GetKey rather than GetKeyDown, so holding both keys scores; the lane disarms at once, so
        // a note held over several frames scores only once.
        if (active && (Input.GetKey(KeyCode.J) && Input.GetKey(KeyCode.F)))
        {
            active = false;
            // Only character values 1 and 2 trigger an animation; any other value, including 0
            // when no save system was found, plays none.
            if (characterData == 1)
            { 
                animator.SetTrigger("HitTrigger");
            }
            if (characterData == 2)
            {
                animator2.SetTrigger("HitTrigger");
            }
            playSound.Play();
            // Score uses the multiplier from before this hit raises it, so at 1.25 a hit adds 125.
            GlobalScore.score = GlobalScore.score + (100 * GlobalScore.multiplier);
            GlobalScore.Combo = GlobalScore.Combo + 1;
            feverBar.UpdateFever(5f);


            // Timing is graded by x distance from hit. More than 0.30 on either side is a plain
            // hit, more than 0.20 is Good, and anything closer is Perfect. With hit at 0 and the
            // note at 0.25, the first test fails and the second passes, so the result is Good.
            if(note.transform.position.x > (hit.transform.position.x + 0.30f) || note.transform.position.x < (hit.transform.position.x - 0.30f)){

                Instantiate(hitEffect, transform.position, hitEffect.transform.rotation);
                Destroy(note);
                Debug.Log("hit");
                Debug.Log(note.transform.position.x);
                GlobalScore.combo = GlobalScore.combo + 1;
                GlobalScore.Hit = GlobalScore.Hit + 1;
                // The multiplier grows only while it is from 1 to 2 inclusive, so a last step can
                // carry it past 2. For example, 1.95 plus 0.25 gives 2.2, and after that it stops
                // growing.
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
        // Only notes tagged "DoubleNote" arm this lane, and only that note's exit disarms it.
        if (col.gameObject.tag == "DoubleNote")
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
