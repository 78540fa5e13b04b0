using UnityEngine;

public class Legs : MonoBehaviour
{
    public PlayerController pc;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (pc.grounded && Input.GetKeyDown(KeyCode.Space))
        {
            // Impulse applies JumpPow at once, so the jump height depends on the body's mass.
            pc.PlayerRigidbody.AddForce(Vector2.up * pc.JumpPow, ForceMode2D.Impulse);
        }
    }
}
