/*
 * A rising projectile that removes itself after Lifetime seconds or when it touches a
 * ground-tagged collider.
 */
using UnityEngine;

public class disparadordetorbellinosultrapro : MonoBehaviour
{
    public float Speed;
    public float Lifetime;
    private Rigidbody2D rb2D;

    void Start()
    {
        Invoke("DestroyProyectile", Lifetime);
        rb2D = GetComponent<Rigidbody2D>();

    }

    void Update()
    {
        // Moves up by Speed/100 units each frame, not scaled by frame time; for example, Speed 5
        // gives 0.05 units per frame.
        transform.position = new Vector2(transform.position.x, transform.position.y + Speed / 100);
    }

    void DestroyProyectile()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("ground"))
        {
            Destroy(gameObject);
        }
    }
}
