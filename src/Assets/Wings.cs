using UnityEngine;

public class Wings : MonoBehaviour
{
    public PlayerController pc;
    public Rigidbody2D rb2d;
    [SerializeField]
    private ControlDeAnimaciones ca;

    // Start is called before the first frame update
    void Start()
    {
        pc = GetComponent<PlayerController>();
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Gliding starts only when pc.jump is already set as Jump is pressed.
        if (pc.jump && Input.GetButtonDown("Jump"))
        {
            // Drag of 5 slows the fall while Jump is held.
            rb2d.drag = 5f;
            ca.planea();
        }
        else if (Input.GetButtonUp("Jump"))
        {
            rb2d.drag = 0;
            ca.Alas();
        }
    }
}
