using UnityEngine;
using TMPro;

/// <summary>
/// Pulses the text's alpha between fully transparent and fully opaque.
/// </summary>
public class AlphaText : MonoBehaviour
{

    private TextMeshProUGUI textMeshPro;

    public float breathingSpeed = 10000f; // Speed of the breathing effect

    void Start()
    {
        // Get the TextMeshProUGUI component
        textMeshPro = GetComponent<TextMeshProUGUI>();
    }

    
    /// <summary>
    /// Period is 2π / (breathingSpeed × 1.8) seconds; *0.5+0.5 maps the sine to 0..1.
    /// </summary>
    void Update()
    {
        // Calculate the alpha value based on a sinusoidal function
        float alpha = Mathf.Sin(Time.time * breathingSpeed*1.8f) * 0.5f + 0.5f;

        // Update the color of the text with the new alpha value
        Color textColor = textMeshPro.color;
        // Only alpha changes; the RGB colour is kept.
        textColor.a = alpha;
        textMeshPro.color = textColor;
    }
}
