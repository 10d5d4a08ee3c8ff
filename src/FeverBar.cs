/*
 * Holds a fever value clamped between 0 and 100 and shows it as the fill fraction of a UI image.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeverBar : MonoBehaviour
{
    private float currentFever;
    private float maxFever = 100f;

    [SerializeField] private Image feverBarFill;

    private void Start()
    {
        currentFever = 0f;
    }

    public void UpdateFever(float amount)
    {
        currentFever += amount;

        currentFever = Mathf.Clamp(currentFever, 0, maxFever);

        UpdateFeverBar();
    }

    private void UpdateFeverBar()
    {
        // At 45 fever the bar is 0.45 full.
        float fillPercentage = currentFever / maxFever;

        feverBarFill.fillAmount = fillPercentage;
    }

    public float GetFeverData()
    {
        return currentFever;
    }
}
