using UnityEngine;

public class Brick : MonoBehaviour
{
    private Rigidbody2D rb;
    // Variables
    public float moveSpeed = 1.0f;
    
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Replaces the whole velocity, so vertical speed is zero every frame.
        rb.velocity = Input.GetAxis("Horizontal") * Vector3.right * moveSpeed;
        
    }

   
}
