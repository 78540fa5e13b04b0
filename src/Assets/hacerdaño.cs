/*
 * Deals attackDamage to the player's playervida at most once every timeBetweenAttacks seconds,
 * while the player stays inside this trigger.
 */
using UnityEngine;

public class hacerdaño : MonoBehaviour
{
    public float timeBetweenAttacks = 1f;
    public int attackDamage = 1;
    private GameObject Player;
    private playervida playervida;
    private bool playerInRange;
    public float timer;

    void Awake()
    {
        // Looked up once in Awake, so a Player-tagged object must already exist when this object
        // loads.
        Player = GameObject.FindGameObjectWithTag("Player");
        playervida = Player.GetComponent<playervida>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }

    void Update()
    {
        // The timer keeps running while the player is away, so re-entering after a pause can hit
        // on the very first frame.
        timer += Time.deltaTime;

        if (timer >= timeBetweenAttacks && playerInRange)
        {
            Attack();
        }
    }

    void Attack()
    {
        timer = 0f;

        // Damage is skipped when health is already 0 or lower; Attack still resets the timer.
        if (playervida.currentHealth > 0)
        {
            playervida.TakeDamage(attackDamage);
        }
    }
}
