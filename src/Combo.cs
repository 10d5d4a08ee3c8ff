/*
 * Shows the shared lowercase combo counter in a text label every frame.
 */
using UnityEngine;
using TMPro;

public class Combo : MonoBehaviour
{
    public TextMeshProUGUI ComboText;

    void Update()
    {
        ComboText.text = "Combo: " + GlobalScore.combo.ToString();
    }

}
