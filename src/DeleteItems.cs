/*
 * Every frame, this object is removed with a sound once the shared score is nonzero; points 0
 * keeps it, while points -1 or 100 destroys it.
 */
using UnityEngine;

public class DeleteItems : MonoBehaviour
{
    private Rigidbody2D rb;
    public AudioClip ItemHit;
    void Update()
    {
        if (Score.points > 0|| Score.points < 0) {
            AudioSource.PlayClipAtPoint(ItemHit, transform.position);
            Debug.Log("hit");
            Destroy(gameObject);
        }
    }
}
