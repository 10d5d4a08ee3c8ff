/*
 * Any 2D collider entering plays a sound, removes this object and lowers the shared score by 100;
 * the sound outlives the object.
 */
using UnityEngine;


public class OnDeleteVelvet : MonoBehaviour
{
       private Rigidbody2D rb;

        public AudioClip ItemHit;

    private void OnTriggerEnter2D(Collider2D collision)
    {   
        AudioSource.PlayClipAtPoint(ItemHit, transform.position);
        Debug.Log("hit");
        Destroy(gameObject);
         Score.points -= 100;
         Debug.Log(Score.points);
    }
}
