/*
 * Moves the object sideways at axis × speed per second through the transform, not the body, and
 * mirrors it by the axis sign. Touching an object tagged ground sets grounded and clears jump;
 * leaving one does the reverse.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed = 5f;
    public float JumpPow = 7f;
    public bool grounded;
    public bool jump;
    public Rigidbody2D PlayerRigidbody;

    void Awake()
    {
        PlayerRigidbody = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        float h = Input.GetAxis("Horizontal");
        // At speed 5 and deltaTime 0.02, a held key moves 0.1 per frame.
        transform.position += new Vector3(h * speed * Time.deltaTime, 0, 0);
        if (h > 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else if (h < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ground"))
        {
            grounded = true;
            jump = false;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ground"))
        {
            grounded = false;
            jump = true;
        }
    }
}
