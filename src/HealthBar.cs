/*
 * Tracks health between 0 and 100, shows it as an image fill, and turns on the fail object while
 * health is at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    private float maxHealth = 100f;
    private float currentHealth = 100f;
    public GameObject fail;

    [SerializeField] private Image healthBarFill;

    private void Start()
    {
        currentHealth = maxHealth;
    }

    public void UpdateHealth(float amount)
    {
        currentHealth += amount;

        currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);

        UpdateHealthBar();
    }

    private void UpdateHealthBar()
    {
        float fillPercentage = currentHealth / maxHealth;

        healthBarFill.fillAmount = fillPercentage;
    }

    void Update()
    {
        // Each miss takes 10, so ten misses from full health show the fail object; activation
        // repeats every frame while health is empty.
        if (currentHealth <= 0)
        {
            fail.SetActive(true);
        }
    }
}
