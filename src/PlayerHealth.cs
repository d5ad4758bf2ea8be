/*
 * Tracks the player's hit points, shows damage on a slider with a red screen flash, and flags the
 * level as failed when health runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public static PlayerHealth Instance;
    public bool dead;


    int i;
    public int startingHealth = 0;
    public Image damageImage;
    public Color flashColor = new Color(255.0f / 255, 1.0f / 255, 1.0f / 255, 200.0f / 255);
    public float flashSpeed = 1f;
    public bool damaged;
    public Slider healthSlider;
    void Start()
    {
        Instance = this;
        damaged = false;
        // startingHealth holds the current hit points, read from the slider at start; with a
        // slider at 3, the third TakeDamage call brings it to 0.
        startingHealth = (int)healthSlider.value;
        dead = false;
    }

    void Update()
    {
        if (damaged)
        {
            // The slider catches up on the frame after a hit; on other frames the flash fades
            // toward clear.
            healthSlider.value = startingHealth;
            damageImage.color = flashColor;
            damaged = false;
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, Time.deltaTime * 5);
        }

    }

    public void TakeDamage()
    {
        damaged = true;
        startingHealth--;
        // Only exactly 0 triggers Death, so later hits push health below zero without setting the
        // flags again.
        if (startingHealth == 0)
        {
            Death();
        }
    }

    void Death()
    {
        healthSlider.value = startingHealth;
        if (healthSlider.value == 0)
        {
            ConstantClass.isLevelFailed = true;
            ConstantClass.isLevelFailedHealth = true;
        }
    }
}
