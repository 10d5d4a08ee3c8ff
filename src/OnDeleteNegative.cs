/*
 * Any 2D collider entering plays a one-off sound here, removes this object and lowers the shared
 * score by one.
 */
using UnityEngine;


public class OnDeleteNegative : MonoBehaviour
{
    private Rigidbody2D rb;

    public AudioClip ItemHit;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        AudioSource.PlayClipAtPoint(ItemHit, transform.position);
        Debug.Log("hit");
         Destroy(gameObject);
         Score.points--;
         Debug.Log(Score.points);
    }
}
