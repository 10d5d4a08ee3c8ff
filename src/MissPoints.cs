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
        // combo resets only while the multiplier is above 1, and the multiplier can drop below 1.
        // From 1.3 it goes to 0.8, and the hit scripts' >= 1 check then stops it from growing.
        if(GlobalScore.multiplier > 1)
        {
            GlobalScore.multiplier = GlobalScore.multiplier - 0.5f;
            GlobalScore.combo = 0;
        }
    }
}
