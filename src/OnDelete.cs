/*
 * Collectible triggered when any 3D collider enters. It plays a hit sound, shows DreamLog and adds
 * points to the shared score, then removes itself after delayBeforeDestroy seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnDelete : MonoBehaviour
{
    public AudioSource ItemHit;

    public int points;

    public GameObject DreamLog;

    public GameObject Item;

    [SerializeField]
    private float delayBeforeDestroy = 0.5f; // Adjust the delay time as needed

    private void OnTriggerEnter(Collider collision)
    {
        // Each entry before removal starts another coroutine, so points are added once per entry.
        StartCoroutine(HandleDelay());
        ItemHit.Play();

    }

    private IEnumerator HandleDelay()
    {
        Debug.Log("hit");
        DreamLog.SetActive(true);
        Score.points += points;
        Debug.Log(Score.points);
       
        yield return new WaitForSeconds(delayBeforeDestroy);

        Destroy(gameObject);
       
    }

}
