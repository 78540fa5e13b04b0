/*
 * Holds the player's health and, each frame, sends the player to revivir with a full refill once
 * health is zero or less. It also shows health on three life icons; TakeDamage lowers health and
 * plays the canvas damage animation.
 */
using UnityEngine;

public class playervida : MonoBehaviour
{

    public int startingHealth = 3;
    public int currentHealth;
    public Transform revivir;
    public GameObject Vida1;
    public GameObject Vida2;
    public GameObject Vida3;
    [SerializeField]
    private canvasanim canvasanim;

    private void Awake()
    {
        currentHealth = startingHealth;
    }

    void Update()
    {
        // The respawn check runs before the icon check, so on the same frame a health of 0 is
        // already back at startingHealth.
        if (currentHealth <= 0)
        {
            transform.position = revivir.position;
            currentHealth = startingHealth;

        }
        // Only the values 6, 4, 2 and 0 change the icons: 6 shows all three, 4 shows two, 2 shows
        // one and 0 shows none. Any other value leaves the icons as they were.
        if (currentHealth == 6)
        {
            Vida1.SetActive(true);
            Vida2.SetActive(true);
            Vida3.SetActive(true);
        }
        else if (currentHealth == 4)
        {
            Vida1.SetActive(true);
            Vida2.SetActive(true);
            Vida3.SetActive(false);
        }
        else if (currentHealth == 2)
        {
            Vida1.SetActive(true);
            Vida2.SetActive(false);
            Vida3.SetActive(false);
        }
        else if (currentHealth == 0)
        {
            Vida1.SetActive(false);
            Vida2.SetActive(false);
            Vida3.SetActive(false);
        }

    }

    public void TakeDamage(int attackDamage)
    {

        currentHealth = Mathf.Clamp(currentHealth - attackDamage, 0, startingHealth);

        currentHealth -= attackDamage;
        canvasanim.damaño();
    }
}
