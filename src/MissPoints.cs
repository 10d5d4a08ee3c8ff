using UnityEngine;

/// <summary>
/// Each collider entering the miss zone costs 10 health and one Miss, whatever its tag.
/// </summary>
public class MissPoints : MonoBehaviour
{
    public HealthBar healthBar;
    GameObject note;
    public GameObject missEffect;

    public void OnTriggerEnter2D(Collider2D col)
    {
        // For an untagged collider, note keeps its previous object, which may already be
        // destroyed.
        if (col.gameObject.tag == "note")
        {
            note = col.gameObject;
        }
        Instantiate(missEffect, transform.position, missEffect.transform.rotation);
        healthBar.UpdateHealth(-10f);
        Destroy(note);
        GlobalScore.Miss = GlobalScore.Miss + 1;
        // Every miss clears combo; the multiplier drops by 0.5 but never below 1, where the hit
        // scripts' >= 1 check lets it grow again. From 1.3 it goes to 1.
        GlobalScore.combo = 0;
        if(GlobalScore.multiplier > 1)
        {
            GlobalScore.multiplier = Mathf.Max(GlobalScore.multiplier - 0.5f, 1f);
        }
    }
}
